/*
 * AbilityShadowAutoAimLv1 takes all of its behavior from Ability unchanged.
 */
using UnityEngine;

public class AbilityShadowAutoAimLv1 : Ability
{
}
