/*
 * AILightningStrikeLv2 derives from AbilityItem directly, not from the Lv1 item, and adds nothing.
 */
using UnityEngine;

public class AILightningStrikeLv2 : AbilityItem
{
}
