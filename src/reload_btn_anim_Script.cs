/*
 * Makes the reload button's animator "reload" parameter follow WeaponBehavior.noAmmo: it is damped
 * toward 0.2 while out of ammo and set straight to 0 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class reload_btn_anim_Script : MonoBehaviour
{
    public WeaponBehavior weaponBehaviour;

	// Use this for initialization
	void Start () {
	
	}

    void FixedUpdate()
    {
        if (WeaponBehavior.noAmmo)
        {
            GetComponent<Animator>().SetFloat("reload", 0.2f, 0.2f, Time.deltaTime);
            
        }
        else
        {
                    GetComponent<Animator>().SetFloat("reload", 0.0f, 0.0f, Time.deltaTime);
        }
    }
}
