/*
 * AIMaxHPLv3 derives from AbilityItem directly and adds nothing to it.
 */
using UnityEngine;

public class AIMaxHPLv3 : AbilityItem
{
}
