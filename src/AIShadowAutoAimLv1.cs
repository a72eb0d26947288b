/*
 * Declares AIShadowAutoAimLv1, an AbilityItem subclass adding nothing to AbilityItem.
 */
using UnityEngine;

public class AIShadowAutoAimLv1 : AbilityItem
{
}
