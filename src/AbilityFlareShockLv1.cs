/*
 * Declares AbilityFlareShockLv1, an empty subclass that keeps Ability's behavior.
 */
using UnityEngine;

public class AbilityFlareShockLv1 : Ability
{
}
