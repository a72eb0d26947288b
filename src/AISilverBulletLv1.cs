/*
 * AISilverBulletLv1 is an AbilityItem subclass that adds no fields or methods.
 */
using UnityEngine;

public class AISilverBulletLv1 : AbilityItem
{
}
