using UnityEngine;

public class EnemyShootingScript : MonoBehaviour
{
    public Transform player;         // Reference to the player's Transform component
    public Transform firePoint;      // Reference to the fire point of the enemy (AKA where the bullets will come out)
    public float detectionRange = 30f;// Range of detection
    public float fireRate = 1f;         // Amount of time before the next shot
    public LayerMask obstacleMask;    // Layermask to check obstacles
    public ParticleSystem muzzleFlash; // Reference to the muzzle flash particle system
    public AudioSource gunAudio;      // Reference to AudioSource
    public AudioClip gunshotClip;     // Gunshot sound
    public float damage = 15f;       // Damage per hit
    /// <summary>
    /// -1 means the player is not currently seen. Any real Time.time value is zero or more.
    /// </summary>
    private float playerSpottedTime = -1f;
    public float shootDelay = 1.5f; 
    

    private float nextFireTime;

    void Start()
    {
        if (gunAudio == null) {
            gunAudio = GetComponent<AudioSource>();
        }
    }

    void Update()
    {
        // Check if player is assigned
        if (player == null)
        {
            return;
        }

        if (Vector3.Distance(transform.position, player.position) < detectionRange)
        {
            // This will calculate the direction the enemy has to face in order to see the player
            Vector3 directionToPlayer = (player.position - transform.position).normalized;
            // Zeroing y after normalizing leaves a shorter vector, but LookRotation needs only its
            // direction. The enemy turns around the vertical axis only.
            directionToPlayer.y = 0; // Ignore vertical rotation to keep up/down rotations out of the picture

            transform.rotation = Quaternion.LookRotation(directionToPlayer);

            if (HasLineOfSight())
            {
                if (playerSpottedTime < 0) 
                {
                    playerSpottedTime = Time.time; // Saves time when the player is first spotted
                }

                // There are two gates. The player must stay visible for shootDelay seconds since
                // first spotted, and shots are then spaced by fireRate. Example: spotted at 10s,
                // the first shot comes at 11.5s and the next at 12.5s.
                if (Time.time - playerSpottedTime >= shootDelay && Time.time >= nextFireTime)
                {
                    Shoot();  // Shoot the player
                    nextFireTime = Time.time + fireRate; // Set the next fire time
                }
            }
            else
            {
                playerSpottedTime = -1f; // Reset if player is no longer visible
            }
        }
        else
        {
            playerSpottedTime = -1f; // Reset when player leaves detection range a bit away
        }
    }

    /// <summary>
    /// True only when the first collider the ray hits within detectionRange is tagged Player.
    /// Unlike the turn above, this direction keeps its vertical part.
    /// </summary>
    bool HasLineOfSight()
    {
        // clculates the direction the bullet will fly
        Vector3 directionToPlayer = (player.position - transform.position).normalized;

        RaycastHit hit;  // Stores the raycast hits
        // Raycast from the fire point in the direction the enemy is facing
        if (Physics.Raycast(firePoint.position, directionToPlayer, out hit, detectionRange, obstacleMask)) // Cast a raycast from the point that the bullet will be generated to the player
        {
            if (hit.collider.CompareTag("Player")) // If the raycast hits the player it will return true and shoot out a bullet
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Damage is applied straight to the player with no projectile. The line-of-sight check is what
    /// counts as the hit.
    /// </summary>
    void Shoot()
    {
        muzzleFlash.Play();
        Debug.Log("Enemy has started shooting");
        HealthManager healthManager = player.GetComponent<HealthManager>();
        if (healthManager != null) 
        { 
            healthManager.takeDamage(damage);
        }
        if (gunAudio != null) { 
            gunAudio.Play(); }
    }
}
