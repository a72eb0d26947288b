/*
 * Declares AICrazyMissZLv1, an AbilityItem subclass adding nothing to AbilityItem.
 */
using UnityEngine;

public class AICrazyMissZLv1 : AbilityItem
{
}
