using UnityEngine;

/// <summary>
/// A part of an enemy's body with its own collider: a bullet that strikes it shows its hit where
/// it struck, in the part's own skin.
/// </summary>
public class EnemyBodyPart : MonoBehaviour
{
    public SpriteRenderer SR;

    public bool UseBulletPosShowFX;

    public Enemy.ESkinType BodyPartSkinType;

    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        Bullet bullet = collision.GetComponent<Bullet>();
        if (bullet != null && !bullet.HasDead() && bullet.CanDamage)
        {
            MonoSingleton<GamePlayCtrl>.Instance.FXCtrlObj.PlayEnemyBodyPartOnHitFx(this, bullet, collision);
        }
    }
}
