using UnityEngine;

public class WeaponItem : Item
{
}
