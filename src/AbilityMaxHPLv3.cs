/*
 * AbilityMaxHPLv3 also derives from AbilityMaxHPLv1 and adds nothing of its own.
 */
using UnityEngine;

public class AbilityMaxHPLv3 : AbilityMaxHPLv1
{
}
