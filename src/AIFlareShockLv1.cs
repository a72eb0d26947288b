/*
 * Declares AIFlareShockLv1, an AbilityItem subclass with no members of its own.
 */
using UnityEngine;

public class AIFlareShockLv1 : AbilityItem
{
}
