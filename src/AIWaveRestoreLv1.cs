/*
 * Declares AIWaveRestoreLv1, an AbilityItem subclass adding nothing to AbilityItem.
 */
using UnityEngine;

public class AIWaveRestoreLv1 : AbilityItem
{
}
