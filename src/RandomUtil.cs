using UnityEngine;

public static class RandomUtil
{
    /// <summary>
    /// An index from 0 to max - 1; with allowRandomAll, from 0 to max itself, so RandomIdx(1, true)
    /// is a coin flip.
    /// </summary>
    public static int RandomIdx(int max, bool allowRandomAll = false)
    {
        return Random.Range(0, allowRandomAll ? max + 1 : max);
    }

    /// <summary>
    /// An index drawn in proportion to its weight, so a zero weight is never drawn. With no
    /// weight above zero there is nothing to draw and the result is -1.
    /// </summary>
    public static int RandomIdxUseWeight(int[] weights)
    {
        int total = 0;
        for (int i = 0; i < weights.Length; i++)
        {
            total += weights[i];
        }
        int draw = Random.Range(0, total);
        for (int i = 0; i < weights.Length; i++)
        {
            if (draw < weights[i])
            {
                return i;
            }
            draw -= weights[i];
        }
        return -1;
    }

    public static bool RandomBool()
    {
        return Random.Range(0, 2) == 0;
    }

    /// <summary>
    /// Puts the values in a random order, in place (Fisher-Yates).
    /// </summary>
    public static void Shuffle(int[] values)
    {
        for (int i = values.Length - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            int swap = values[i];
            values[i] = values[j];
            values[j] = swap;
        }
    }
}
