using System;

public static class MiscUtils
{
    /// <summary>
    /// Atan2(x, y) in degrees, from 0 to 360: FindDegree(y, 0) is 90 for a positive y.
    /// </summary>
    public static float FindDegree(float x, float y)
    {
        float degree = (float)(Math.Atan2(x, y) / Math.PI * 180.0);
        return degree < 0f ? degree + 360f : degree;
    }
}
