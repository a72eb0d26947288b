/*
 * AITriCrossbowLv1 takes all of its behavior from AbilityItem unchanged.
 */
using UnityEngine;

public class AITriCrossbowLv1 : AbilityItem
{
}
