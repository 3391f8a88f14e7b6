using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public float health = 50f; // The enemy's current health

    public void takeDamage(float damage)
    {
        health -= damage; // Applies damage to the enemy's health
        // If the enemy's health is 0 or less it is removed
        if (health <= 0)
        {
            // Removes the object, so later rays and searches no longer find it.
            Destroy(gameObject);
        }
    }
}
