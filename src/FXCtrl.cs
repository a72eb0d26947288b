/*
 * Spawns hit and death effects for enemies, enemy body parts and shells. It asks PlayObjMgr on the
 * GamePlayCtrl singleton for effect objects by name, passes FXPlayParent, then positions them and
 * calls PlayParticle on particle items. The hit methods derive an offset from the target toward
 * the bullet, shrink it and clamp it against the target's SR size, so effects sit near the impact
 * point. The choice of effect branches on skin type, death state, HexieCtrl.IsHexie(), bullet
 * category, the critical flag and the bullet's own effect name. Each lookup result is
 * null-checked, so a null result just skips that effect.
 */
using System;
using UnityEngine;

public class FXCtrl : MonoBehaviour
{
	/// <summary>
	/// Parent handed to every PlayObjMgr lookup in this class.
	/// </summary>
	public Transform FXPlayParent;

	public void PlayFXByFullName(string name)
	{
		// The returned object is ignored, so no position is set; use PlayParticleByFullName when
		// placement matters.
		MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetFXByFullName(name, this.FXPlayParent);
	}

	public void PlayParticleByFullName(string fullName, Vector3 position)
	{
		// A null result skips playback without logging anything.
		SimpleParticleItem particle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName(fullName, this.FXPlayParent);
		if (particle != null)
		{
			particle.transform.position = position;
			particle.PlayParticle();
		}
	}

	/// <summary>
	/// The collision argument is not read; placement comes only from the bullet and enemy
	/// transforms.
	/// </summary>
	public void PlayEnemyOnHitFx(Enemy enemy, Bullet bullet, Collider2D collision)
	{
		Vector3 hitOffset = bullet.transform.position - enemy.transform.position;
		// Takes 80% of the offset and zeroes z, so effects keep the enemy's z.
		hitOffset = new Vector3(hitOffset.x * 0.8f, hitOffset.y * 0.8f, 0f);
		// Clamps the offset to half of SR.size.y. For example, a raw offset of (3,4) scales to
		// (2.4,3.2) with magnitude 4; with SR.size.y of 2 it is scaled by 1/4 to (0.6,0.8).
		if (enemy.SR != null && hitOffset.magnitude > enemy.SR.size.y / 2f)
		{
			hitOffset *= enemy.SR.size.y / 2f / hitOffset.magnitude;
		}
		// Metal, Shell and Glass each get one particle and no blood; any other skin goes to the
		// flesh branch below.
		if (enemy.SkinType == Enemy.ESkinType.Metal)
		{
			SimpleParticleItem metalParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName("ParticleOnHitPools.BodyMetalOnHit", this.FXPlayParent);
			if (metalParticle != null)
			{
				metalParticle.transform.position = enemy.transform.position + hitOffset;
				metalParticle.PlayParticle();
			}
		}
		else if (enemy.SkinType == Enemy.ESkinType.Shell)
		{
			SimpleParticleItem shellParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName("ParticleOnHitPools.BodyShellOnHit2", this.FXPlayParent);
			if (shellParticle != null)
			{
				shellParticle.transform.position = enemy.transform.position + hitOffset;
				shellParticle.PlayParticle();
			}
		}
		else if (enemy.SkinType == Enemy.ESkinType.Glass)
		{
			SimpleParticleItem glassParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName("ParticleOnHitPools.BodyGlassOnHit", this.FXPlayParent);
			if (glassParticle != null)
			{
				glassParticle.transform.position = enemy.transform.position + hitOffset;
				glassParticle.PlayParticle();
			}
		}
		else
		{
			SimpleAnimFX simpleAnimFX = null;
			// Dead enemies get blood at the enemy's center, not the hit point, plus the optional
			// FXNameOnDead effect.
			if (enemy.HasDead())
			{
				if (HexieCtrl.IsHexie())
				{
					simpleAnimFX = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetBloodFXByName("BloodHX", this.FXPlayParent);
					if (simpleAnimFX != null)
					{
						simpleAnimFX.transform.position = enemy.transform.position;
					}
				}
				else
				{
					simpleAnimFX = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetBloodFXByName("BloodStyle01", this.FXPlayParent);
					if (simpleAnimFX != null)
					{
						simpleAnimFX.transform.position = enemy.transform.position;
					}
				}
				if (!string.IsNullOrEmpty(enemy.FXNameOnDead))
				{
					// FXNameOnDead must split into exactly two dot-separated parts, which become
					// GetFXByName's two name arguments; "A.B" gives "A" and "B".
					string[] fxNameParts = enemy.FXNameOnDead.Split(new char[]
					{
						'.'
					});
					if (fxNameParts.Length != 2)
					{
						Debug.LogError("bad FXNameOnDead:" + enemy.FXNameOnDead);
						// This early return also skips the plasma, critical and bullet effects
						// below.
						return;
					}
					SimpleAnimFX deadFX = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetFXByName(fxNameParts[0], fxNameParts[1], this.FXPlayParent);
					if (deadFX != null)
					{
						deadFX.transform.position = enemy.transform.position;
					}
				}
			}
			else if (!HexieCtrl.IsHexie())
			{
				// A living enemy gets blood only when IsHexie is false, with its rotation copied
				// from LightSector.
				simpleAnimFX = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetBloodFXByName("BloodStyle02", this.FXPlayParent);
				if (simpleAnimFX != null)
				{
					simpleAnimFX.transform.rotation = MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.rotation;
					simpleAnimFX.transform.position = enemy.transform.position + hitOffset;
				}
			}
			// The body particle is chosen by IsHexie and plays for dead and living enemies alike.
			string fullName = "ParticleOnHitPools.BodyOnHit2";
			if (HexieCtrl.IsHexie())
			{
				fullName = "ParticleOnHitPools.BodyOnHitHX";
			}
			SimpleParticleItem bodyParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName(fullName, this.FXPlayParent);
			if (bodyParticle != null)
			{
				bodyParticle.transform.position = enemy.transform.position + hitOffset;
				bodyParticle.PlayParticle();
			}
		}
		// These effects stack on the skin effect, so one hit can show plasma, critical and the
		// bullet's own particle together.
		if (bullet.BulletCategory == Bullet.EBulletCategory.Plasma)
		{
			SimpleAnimFX plasmaFX = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetBloodFXByName("PlasmaHitFX", this.FXPlayParent);
			if (plasmaFX != null)
			{
				plasmaFX.transform.position = enemy.transform.position + hitOffset;
			}
		}
		if (bullet.IsCritical)
		{
			SimpleParticleItem criticalParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName("ParticleOnHitPools.OnCriticalHit", this.FXPlayParent);
			if (criticalParticle != null)
			{
				criticalParticle.transform.position = enemy.transform.position + hitOffset;
				criticalParticle.PlayParticle();
			}
		}
		if (!string.IsNullOrEmpty(bullet.OnHitParticalEffect))
		{
			SimpleParticleItem bulletParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName(bullet.OnHitParticalEffect, this.FXPlayParent);
			if (bulletParticle != null)
			{
				// The bullet's own particle goes at the enemy's center, without hitOffset.
				bulletParticle.transform.position = enemy.transform.position;
				bulletParticle.PlayParticle();
			}
		}
	}

	public void PlayEnemyBodyPartOnHitFx(EnemyBodyPart bodyPart, Bullet bullet, Collider2D collision)
	{
		// Same 80% offset and clamp as PlayEnemyOnHitFx, measured from the body part.
		Vector3 hitOffset = bullet.transform.position - bodyPart.transform.position;
		hitOffset = new Vector3(hitOffset.x * 0.8f, hitOffset.y * 0.8f, 0f);
		if (bodyPart.SR != null && hitOffset.magnitude > bodyPart.SR.size.y / 2f)
		{
			hitOffset *= bodyPart.SR.size.y / 2f / hitOffset.magnitude;
		}
		// UseBulletPosShowFX replaces the 80% result with a 90% one, then clamps it again.
		if (bodyPart.UseBulletPosShowFX)
		{
			hitOffset = bullet.transform.position - bodyPart.transform.position;
			hitOffset = new Vector3(hitOffset.x * 0.9f, hitOffset.y * 0.9f, 0f);
			if (bodyPart.SR != null && hitOffset.magnitude > bodyPart.SR.size.y / 2f)
			{
				hitOffset *= bodyPart.SR.size.y / 2f / hitOffset.magnitude;
			}
		}
		// Drops the offset when it would put the effect farther from the world origin than the
		// part. A part at (5,0) with offset (1,0) gives 6 > 5, so the effect plays at the part's
		// center.
		if ((bodyPart.transform.position + hitOffset).magnitude > bodyPart.transform.position.magnitude)
		{
			hitOffset = Vector3.zero;
		}
		// Only Metal has its own body-part particle; every other skin, Shell and Glass included,
		// takes the flesh branch.
		if (bodyPart.BodyPartSkinType == Enemy.ESkinType.Metal)
		{
			SimpleParticleItem metalParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName("ParticleOnHitPools.BodyMetalOnHit", this.FXPlayParent);
			if (metalParticle != null)
			{
				metalParticle.transform.position = bodyPart.transform.position + hitOffset;
				metalParticle.PlayParticle();
			}
		}
		else
		{
			if (!HexieCtrl.IsHexie())
			{
				SimpleAnimFX simpleAnimFX = null;
				simpleAnimFX = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetBloodFXByName("BloodStyle02", this.FXPlayParent);
				if (simpleAnimFX != null)
				{
					simpleAnimFX.transform.rotation = MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.rotation;
					simpleAnimFX.transform.position = bodyPart.transform.position + hitOffset;
				}
			}
			string fullName = "ParticleOnHitPools.BodyOnHit2";
			if (HexieCtrl.IsHexie())
			{
				fullName = "ParticleOnHitPools.BodyOnHitHX";
			}
			SimpleParticleItem bodyParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName(fullName, this.FXPlayParent);
			if (bodyParticle != null)
			{
				bodyParticle.transform.position = bodyPart.transform.position + hitOffset;
				bodyParticle.PlayParticle();
			}
		}
		// Unlike PlayEnemyOnHitFx, this method plays no death effects and no bullet
		// OnHitParticalEffect.
		if (bullet.BulletCategory == Bullet.EBulletCategory.Plasma)
		{
			SimpleAnimFX plasmaFX = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetBloodFXByName("PlasmaHitFX", this.FXPlayParent);
			if (plasmaFX != null)
			{
				plasmaFX.transform.position = bodyPart.transform.position + hitOffset;
			}
		}
		if (bullet.IsCritical)
		{
			SimpleParticleItem criticalParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName("ParticleOnHitPools.OnCriticalHit", this.FXPlayParent);
			if (criticalParticle != null)
			{
				criticalParticle.transform.position = bodyPart.transform.position + hitOffset;
				criticalParticle.PlayParticle();
			}
		}
	}

	public void PlayEnemyShellOnHitFx(ShellBody shell, Bullet bullet)
	{
		// The offset is computed only once a particle exists, so a null lookup does nothing at
		// all.
		SimpleParticleItem shellParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName("ParticleOnHitPools.BodyShellOnHit2", this.FXPlayParent);
		if (shellParticle != null)
		{
			Vector3 hitOffset = bullet.transform.position - shell.transform.position;
			// Uses 40% and clamps each axis on its own to half of SR.size, a box rather than a
			// circle. For example, (2,0.1) with size (2,2) becomes (1,0.1).
			hitOffset = new Vector3(hitOffset.x * 0.4f, hitOffset.y * 0.4f, 0f);
			if (shell.SR != null)
			{
				if (Math.Abs(hitOffset.y) > shell.SR.size.y / 2f)
				{
					hitOffset.y = Math.Sign(hitOffset.y) * shell.SR.size.y / 2f;
				}
				if (Math.Abs(hitOffset.x) > shell.SR.size.x / 2f)
				{
					hitOffset.x = Math.Sign(hitOffset.x) * shell.SR.size.x / 2f;
				}
			}
			else
			{
				// Without SR the particle plays at the shell's center.
				hitOffset = Vector3.zero;
			}
			shellParticle.transform.position = shell.transform.position + hitOffset;
			shellParticle.PlayParticle();
		}
	}
}
