using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HealthManager : MonoBehaviour
{
    public float maxHealth = 100f;          // Maximum health for the player
    public Image healthImage;              // Reference to the health bar UI
    public float fallDamageThreshold = 10f; // Minimum distance the player must fall to get any damage
    public float fallDamage = 20f;          // Amount of fall damage the player takes
    public float currentHealth;             // The players current health
    public bool hasTakenFallDamage = false; // Checks if the player has taken fall damage to avoid it applying again

    public int deathCount;

    void Start()
    {
        currentHealth = maxHealth; // Sets the players health to maximum health at the start of the game
    }

    public void Update()
    {
        // If the players health is 0 or less
        if (currentHealth <= 0)
        {
            GetComponent<RespawnManager>().Respawn();
            deathCount++;
            Debug.Log("Deathcount is" + deathCount);
            // The reload happens on the fourth death, after the respawn has already run.
            if (deathCount > 3)
            {
                // Restarts the game
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
        }
    }

    public void takeDamage(float damage)
    {
        currentHealth -= damage; // Applies damage to players health
        // Negative damage heals, which HealthPackage relies on, and the clamp caps it. Example: 90
        // health taking -25 ends at 100, not 115.
        currentHealth = Mathf.Clamp(currentHealth, 0, maxHealth); // Keeps the player's health between 0 and maxHealth
        healthImage.fillAmount = currentHealth / maxHealth; // Changes health bar visible amount to be proportional to the player's health
    }
}
