/*
 * Switches a jumping enemy between an exposed, physical body while airborne and a shell while
 * standing. Each jump state change from the movement toggles the shell object, the enemy's
 * collider and the rigidbody simulation together.
 */
using UnityEngine;

public class EnemyJumpDefencerEX : Enemy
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

        // Searches the enemy's hierarchy only when the editor left Shell empty; with no ShellBody
        // found, the toggles still switch the collider and body.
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
                // Only a living enemy goes into its shell on landing, while takeoff always exposes
                // it.
                GoShell();
            }
        }
    }
}
