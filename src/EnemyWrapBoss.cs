/*
 * Subclass of EnemyWrapBase that adds no members or behaviour of its own.
 */
using UnityEngine;

public class EnemyWrapBoss : EnemyWrapBase {

}
