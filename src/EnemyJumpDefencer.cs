/*
 * Toggles a jumping enemy between an exposed body in the air and a shell while it stands. The
 * shell is switched on when it lands and off when it takes off. While the shell is on, the enemy's
 * own collider and rigidbody simulation are off.
 */
using UnityEngine;

public class EnemyJumpDefencer : Enemy
{
    // Inner Ref

    public ShellBody Shell;

    // Editor Ref

    // Reference

    // Local

    // Unity

    protected override void Awake()
    {
        base.Awake();

        // If the shell was not set in the editor, the first ShellBody in the hierarchy is used; if
        // none exists, only the collider and body are toggled.
        if (Shell == null)
        {
            Shell = GetComponentInChildren<ShellBody>();
        }
        GoFlesh();
    }

    public void GoFlesh()
    {
        if (Shell != null)
        {
            Shell.gameObject.SetActive(false);
        }
        _collider.enabled = true;
        _rgdBody.simulated = true;
    }

    public void GoShell()
    {
        if (Shell != null)
        {
            Shell.gameObject.SetActive(true);
        }
        _collider.enabled = false;
        _rgdBody.simulated = false;
    }

    public override void OnJumpStateChangeDo()
    {
        base.OnJumpStateChangeDo();
        if (_jumpMovement.State == JumpMovement.EState.Fly)
        {
            GoFlesh();
        }
        else if (_jumpMovement.State == JumpMovement.EState.Stand)
        {
            if (!HasDead())
            {
                // A dead enemy that lands keeps its exposed state; takeoff exposes it whether dead
                // or not.
                GoShell();
            }
        }
    }
}
