using UnityEngine;

public class WeaponBehavior : MonoBehaviour {

    // True while the weapon is out of ammo. The weapon code that sets it is not among these files.
    public static bool noAmmo;
}
