using UnityEngine;

/// <summary>
/// Base of the enemies that burst (spores and the like).
/// </summary>
public class EnemyBoomer : Enemy
{
}
