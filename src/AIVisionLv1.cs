/*
 * Declares AIVisionLv1, an AbilityItem subclass with no members of its own.
 */
using UnityEngine;

public class AIVisionLv1 : AbilityItem
{
}
