using UnityEngine;

/// <summary>
/// Base of the bosses.
/// </summary>
public class EnemyBoss : Enemy
{
}
