/*
 * Declares AbilityMachinegunCmpntLv1, an empty subclass that keeps Ability's behavior.
 */
using UnityEngine;

public class AbilityMachinegunCmpntLv1 : Ability
{
}
