/*
 * Declares AbilityCrazyMissZLv1, an Ability subclass with no members of its own.
 */
using UnityEngine;

public class AbilityCrazyMissZLv1 : Ability
{
}
