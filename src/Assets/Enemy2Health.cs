using UnityEngine;

public class Enemy2Health : MonoBehaviour
{
    public float health = 150f; // The boss's current health

    public void takeDamage(float damage)
    {
        health -= damage; // Applies damage to the boss's health
        // If the boss's health is 0 or less it is removed
        if (health <= 0)
        {
            // Destroys the whole boss object, not only this script.
            Destroy(gameObject);
        }
    }
}
