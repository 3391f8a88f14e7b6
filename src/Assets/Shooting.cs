using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Fires the held gun with a raycast. The object's tag picks pistol or SMG damage and fire rate.
/// </summary>
public class Shooting : MonoBehaviour
{
    public Camera fpsCam;                // Camera for detecting hits
    public ParticleSystem muzzleFlash;   // Muzzle flash effects
    public float pistolfireRate = 0.5f;  // Delay between shots
    public float smgfireRate = 0.1f;     // Delay between shots
    public float pistolDamage = 10f;     // Total Damage dealt per shot
    public float smgDamage = 7f;        // 7 damage per bullet
    public float range = 100f;           // Max range of the weapon
    public float nextFireTime;           // Delay measurement
    public AudioSource gunAudio;         // Gun Sound
    public AudioClip gunshotClip;        // Audio Clip
    public bool isEquipped = false; // Prevents shooting if not picked up


    void Start()
    {
        // Getting the gun's audio source component if it is not available to prevent errors
        if (gunAudio == null)
        {
            gunAudio = GetComponent<AudioSource>();
        }
    }


    // Handles the fire input of the equipped gun
    void Update()
    {
        if (!isEquipped) return; // This prevents shooting if the gun isn't picked up

        // GetButton repeats while the button is held, limited by the fire rate. Example: the SMG's
        // 0.1s allows about 10 shots per second.
        if (Input.GetButton("Fire1") && Time.time > nextFireTime) // Getting the left click and getting our firerate
        {
            // A gun tagged neither Pistol nor SMG never fires.
            if (CompareTag("Pistol"))
            {
                Shoot(pistolDamage);
                nextFireTime = Time.time + pistolfireRate;
            }
            else if (CompareTag("SMG"))
            {
                Shoot(smgDamage);
                nextFireTime = Time.time + smgfireRate;
            }
        }
    }

    //Here is the shoot function that will detect enemies' hits
    public void Shoot(float damage)
    {
        muzzleFlash.Play();
        RaycastHit hit;  // This stores the raycast hit information
        // Use the gun's position and forward direction for raycasting
        if (Physics.Raycast(transform.position, transform.forward, out hit, range))
        {
            Debug.Log("Hit");
            // This will get a enemy or boss script from the raycast hit
            EnemyHealth enemy = hit.transform.GetComponent<EnemyHealth>();
            Enemy2Health boss = hit.transform.GetComponent<Enemy2Health>();

            // Make sure there is an enemy script attached
            if (enemy != null)
            {
                enemy.takeDamage(damage);  // Applying the damage
            }
            // Both checks run, so an object carrying both components takes the damage twice.
            if(boss != null)
            {
                boss.takeDamage(damage);  // Applying the damage
            }
        }
        // The sound plays whether or not anything was hit.
        if (gunAudio != null) { gunAudio.Play(); }
    }
}
