/*
 * Declares AIMachinegunCmpntLv1, an AbilityItem subclass with no members of its own.
 */
using UnityEngine;

public class AIMachinegunCmpntLv1 : AbilityItem
{
}
