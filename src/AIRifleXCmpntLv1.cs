/*
 * AIRifleXCmpntLv1 takes all of its behavior from AbilityItem unchanged.
 */
using UnityEngine;

public class AIRifleXCmpntLv1 : AbilityItem
{
}
