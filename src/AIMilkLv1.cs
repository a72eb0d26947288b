/*
 * Declares AIMilkLv1, an AbilityItem subclass with no members of its own.
 */
using UnityEngine;

public class AIMilkLv1 : AbilityItem
{
}
