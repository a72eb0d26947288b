using UnityEngine;

/// <summary>
/// Base of the ways an enemy moves. The speed multiplier scales its speed: 0 holds it, 2 doubles
/// it.
/// </summary>
public class EnemyMovement : MonoBehaviour
{
    protected float _moveSpeedMulti = 1f;

    public float GetMoveSpeedMulti()
    {
        return _moveSpeedMulti;
    }

    public void SetMoveSpeedMulti(float multi)
    {
        _moveSpeedMulti = multi;
    }
}
