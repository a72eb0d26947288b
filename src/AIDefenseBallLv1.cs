/*
 * AIDefenseBallLv1 takes all of its behavior from AbilityItem unchanged.
 */
using UnityEngine;

public class AIDefenseBallLv1 : AbilityItem
{
}
