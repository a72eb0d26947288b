/*
 * Declares AbilitySilverBulletLv1, an empty subclass that keeps Ability's behavior.
 */
using UnityEngine;

public class AbilitySilverBulletLv1 : Ability
{
}
