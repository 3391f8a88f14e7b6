/*
 * Holds collected weapon objects and keeps only the selected one active. The scroll wheel or
 * number keys choose it, and the first weapon picked up is equipped at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponInventory : MonoBehaviour
{
    public List<GameObject> weaponList = new List<GameObject>(); // Stores weapons
    private int currentWeaponIndex = 0;

    void Update()
    {
        if (weaponList.Count == 0) return; // No weapons, do nothing

        // Scroll Wheel Weapon Switching
        float scroll = Input.GetAxis("Mouse ScrollWheel");
        if (scroll > 0f)
        {
            currentWeaponIndex = (currentWeaponIndex + 1) % weaponList.Count;
            SelectWeapon();
        }
        else if (scroll < 0f)
        {
            // Adding Count before the modulo keeps the index non-negative: with 3 weapons, index 0
            // steps back to (0 - 1 + 3) % 3 = 2.
            currentWeaponIndex = (currentWeaponIndex - 1 + weaponList.Count) % weaponList.Count;
            SelectWeapon();
        }

        // Number Key Weapon Selection (1, 2, etc.)
        for (int i = 0; i < weaponList.Count; i++)
        {
            // Slot i is chosen by the key named by the digit i + 1, so index 0 maps to key 1.
            if (Input.GetKeyDown((i + 1).ToString()))
            {
                currentWeaponIndex = i;
                SelectWeapon();
            }
        }
    }

    public void AddWeapon(GameObject weapon)
    {
        if (!weaponList.Contains(weapon))
        {
            weaponList.Add(weapon);
            // New weapons start hidden. Only the first one added is shown, through SelectWeapon.
            weapon.SetActive(false);

            // If it's the first weapon, equip it immediately
            if (weaponList.Count == 1)
            {
                currentWeaponIndex = 0;
                SelectWeapon();
            }
        }
    }

    private void SelectWeapon()
    {
        for (int i = 0; i < weaponList.Count; i++)
        {
            weaponList[i].SetActive(i == currentWeaponIndex);
        }
    }
}
