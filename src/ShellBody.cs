using UnityEngine;

/// <summary>
/// The shell an enemy hides in. A bullet that strikes it is spent on it and shows sparks.
/// </summary>
public class ShellBody : MonoBehaviour
{
    public SpriteRenderer SR;

    protected void OnTriggerEnter2D(Collider2D collision)
    {
        Bullet bullet = collision.GetComponent<Bullet>();
        if (bullet != null && !bullet.HasDead() && bullet.CanDamage)
        {
            MonoSingleton<GamePlayCtrl>.Instance.FXCtrlObj.PlayEnemyShellOnHitFx(this, bullet);
            bullet.OnBeHit(gameObject, 1, 0);
        }
    }
}
