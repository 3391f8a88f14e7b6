using UnityEngine;

public class HealthPackage : MonoBehaviour
{
    public float healAmount = 25f; 
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            HealthManager healthManager = other.GetComponent<HealthManager>();

            // If the player has a health manager
            if (healthManager != null)
            {
                // Heals by passing negative damage. takeDamage clamps the result to maxHealth.
                healthManager.takeDamage(-healAmount); 
            }
            // The package is removed on any player contact, even when no HealthManager was found.
            Destroy(gameObject); // Deletes the health package 
        }
    }
}
