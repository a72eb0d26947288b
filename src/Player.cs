using UnityEngine;

public class Player : MonoBehaviour
{
    public GunPackage GunPackage = new GunPackage();

    public Gun CurrGun;
}
