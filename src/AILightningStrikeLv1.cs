/*
 * Declares AILightningStrikeLv1, an empty subclass that keeps AbilityItem's behavior.
 */
using UnityEngine;

public class AILightningStrikeLv1 : AbilityItem
{
}
