using UnityEngine;

/// <summary>
/// The hurting part of an enemy's attack (a laser, a beam): the player is hurt when it touches
/// one while it is active.
/// </summary>
public class EnemyBullet : MonoBehaviour
{
}
