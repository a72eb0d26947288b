/*
 * Declares AIMaxHPLv2, an empty AbilityItem subclass that is separate from AIMaxHPLv1.
 */
using UnityEngine;

public class AIMaxHPLv2 : AbilityItem
{
}
