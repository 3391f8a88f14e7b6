using UnityEngine;

/// <summary>
/// On player contact this gun stops being a world pickup and becomes a held weapon.
/// </summary>
public class GunCollect : MonoBehaviour
{
    // Hand game object
    public GameObject hand; // stores the handle's transform component
    // Stores the gameobject that is used when spinning the gun
    public MonoBehaviour GunSpin;

    public Vector3 smgOffset = new Vector3(0.2f, -0.05f, 0.2f);

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("Gun Collected");

            // Adds weapon to player's weapon inventory
            WeaponInventory weaponInventory = other.GetComponentInChildren<WeaponInventory>();
            if (weaponInventory != null)
            {
                // AddWeapon deactivates the gun and shows it again only if it is the first weapon.
                // Later guns stay hidden until selected.
                weaponInventory.AddWeapon(gameObject);
            }

            // Parent the gun to the hand
            transform.SetParent(hand.transform);
            // SMG-tagged guns sit at smgOffset in the hand. All other guns sit at the hand's
            // origin.
            transform.localPosition = CompareTag("SMG") ? smgOffset : Vector3.zero; // Reset position after parenting
            transform.localRotation = Quaternion.identity; // Reset rotation after parenting


            //If the gun is equipped this will disable the gun spinning and its rigidbody
            if (GunSpin != null)
            {
                GunSpin.enabled = false; // Disable the spinning script
            }

            Shooting gunScript = GetComponent<Shooting>();
            if (gunScript != null)
            {
                gunScript.isEquipped = true; // Only set to true when picked up
                Debug.Log("Gun equipped.");
            }


            // Enable the crosshair and make it visible
            CrosshairManager crosshairManager = FindFirstObjectByType<CrosshairManager>();
            if (crosshairManager != null)
            {
                crosshairManager.showCrossHair(true); // Enableing crosshair when the player equips a weapon
                Debug.Log("Crosshair enabled");
            }


            // Disables the collider
            GetComponent<Collider>().enabled = false;

            // Destroys the rigidbody component
            if (GetComponent<Rigidbody>() != null)
            {
                // Removes physics so the gun is not pulled out of the hand after parenting.
                Destroy(GetComponent<Rigidbody>()); 
            }

            // Destroys the currents scripts
            Destroy(this);
        }
    }
}
