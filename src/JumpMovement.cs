using System;
using UnityEngine;

/// <summary>
/// Moves the enemy in jumps: it stands for StandDuration, then flies JumpDistance down local y
/// over JumpDuration, turned LandscapeAngle degrees to the side NextLandscapeDirection names (that
/// side is used for one jump). OnStateChange is called on every take-off and landing. StopMove
/// holds it standing until StandForAWhile lets it stand its while and jump again.
/// </summary>
public class JumpMovement : EnemyMovement
{
    public enum EState
    {
        Stand,
        Fly
    }

    public enum ELandscapeJumpDirection
    {
        None,
        Left,
        Right
    }

    public float JumpDuration = 0.6f;

    public float StandDuration = 1f;

    public float JumpDistance = 1f;

    public float LandscapeAngle = 45f;

    public ELandscapeJumpDirection NextLandscapeDirection;

    public EState State;

    public Action OnStateChange;

    protected float _stateStartTime;

    protected bool _stopped;

    protected Vector3 _jumpFrom;

    protected Vector3 _jumpTo;

    protected void OnEnable()
    {
        _stateStartTime = Time.time;
    }

    protected void Update()
    {
        if (_stopped)
        {
            return;
        }
        if (State == EState.Stand)
        {
            if (Time.time >= _stateStartTime + StandDuration)
            {
                TakeOff();
            }
        }
        else
        {
            float t = JumpDuration > 0f ? (Time.time - _stateStartTime) / JumpDuration : 1f;
            transform.localPosition = Vector3.Lerp(_jumpFrom, _jumpTo, Mathf.Clamp01(t));
            if (t >= 1f)
            {
                ChangeState(EState.Stand);
            }
        }
    }

    protected void TakeOff()
    {
        float angle = 0f;
        if (NextLandscapeDirection == ELandscapeJumpDirection.Left)
        {
            angle = -LandscapeAngle;
        }
        else if (NextLandscapeDirection == ELandscapeJumpDirection.Right)
        {
            angle = LandscapeAngle;
        }
        NextLandscapeDirection = ELandscapeJumpDirection.None;
        _jumpFrom = transform.localPosition;
        _jumpTo = _jumpFrom + Quaternion.Euler(new Vector3(0f, 0f, angle)) * new Vector3(0f, -JumpDistance * _moveSpeedMulti, 0f);
        ChangeState(EState.Fly);
    }

    protected void ChangeState(EState state)
    {
        State = state;
        _stateStartTime = Time.time;
        if (OnStateChange != null)
        {
            OnStateChange();
        }
    }

    /// <summary>
    /// Stops where it is, landing at once if it is in the air.
    /// </summary>
    public void StopMove()
    {
        _stopped = true;
        if (State == EState.Fly)
        {
            ChangeState(EState.Stand);
        }
    }

    public void StandForAWhile()
    {
        _stopped = false;
        State = EState.Stand;
        _stateStartTime = Time.time;
    }
}
