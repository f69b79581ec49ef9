/*
 * Shows the equipped weapon's magazine count and the reserve for its ammo type as "mag | reserve"
 * text, refreshed every frame only while active. EnableAmmoUI and DisableAllAmmoUI set the flag
 * and the text visibility together.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AmmoCounter : MonoBehaviour
{
    private TextMeshProUGUI text;
    private PlayerController pc;
    public bool active { get; private set; }

    private void Awake()
    {
        pc = FindObjectOfType<PlayerController>();
        text = GetComponent<TextMeshProUGUI>();
    }

    private void Update()
    {
        if (active)
        {
            if (pc.inventory.currentWeapon.ammoType == AmmoType.AmmoTypes.None) {
                text.text = "";
            } else {
                // The reserve is found by casting the ammo type enum to an index, so entries in
                // inventory.ammo must follow the enum's order.
                text.text = pc.inventory.currentWeapon.currentAmmoInMag + " | " + pc.inventory.ammo[(int)pc.inventory.currentWeapon.ammoType].currentAmmo;
            }
        }
    }

    public void EnableAmmoUI()
    {
        active = true;
        text.enabled = true;
    }

    public void DisableAllAmmoUI()
    {
        active = false;
        text.enabled = false;
    }
}
