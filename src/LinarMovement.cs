using UnityEngine;

/// <summary>
/// Moves the enemy in a straight line inside its wrap, by default down local y towards the
/// player. LRotater, when set, is the wrap's Rotater that turns the line as it goes; it stops with
/// the movement.
/// </summary>
public class LinarMovement : EnemyMovement
{
    public LinarMovementData Mov = new LinarMovementData();

    public Rotater LRotater;

    protected void Update()
    {
        transform.localPosition += (Vector3)(Mov.Direction.normalized * (Mov.VelocityValue * _moveSpeedMulti * Time.deltaTime));
    }

    protected void OnDisable()
    {
        if (LRotater != null)
        {
            LRotater.State = Rotater.EState.Idle;
        }
    }
}
