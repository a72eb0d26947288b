using UnityEngine;

/// <summary>
/// Base of the enemies that turn back (the money star).
/// </summary>
public class EnemyGoBack : Enemy
{
}
