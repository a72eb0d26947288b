/*
 * AIVisionLv2 derives from AbilityItem directly, not from AIVisionLv1, and adds nothing.
 */
using UnityEngine;

public class AIVisionLv2 : AbilityItem
{
}
