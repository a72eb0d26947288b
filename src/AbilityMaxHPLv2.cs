/*
 * AbilityMaxHPLv2 derives from AbilityMaxHPLv1 and adds nothing, keeping all its behavior.
 */
using UnityEngine;

public class AbilityMaxHPLv2 : AbilityMaxHPLv1
{
}
