using UnityEngine;

/// <summary>
/// Turns its object around z by Speed degrees a second while Running.
/// </summary>
public class Rotater : MonoBehaviour
{
    public enum EState
    {
        Idle,
        Running
    }

    public float Speed = 30f;

    public EState State = EState.Running;

    protected void Update()
    {
        if (State == EState.Running)
        {
            transform.Rotate(new Vector3(0f, 0f, Speed * Time.deltaTime));
        }
    }
}
