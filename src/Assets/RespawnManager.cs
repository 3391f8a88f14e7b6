/*
 * Stores where the player returns after dying: its start position until a checkpoint replaces it.
 * HealthManager calls Respawn when health reaches zero; Respawn teleports the player there and
 * refills health, so each death is counted once.
 */
using UnityEngine;

public class RespawnManager : MonoBehaviour
{
    private Vector3 respawnPosition;
    private CharacterController controller;

    void Start()
    {
        controller = GetComponent<CharacterController>();
        respawnPosition = transform.position;
    }

    public void SetRespawnPoint(Vector3 newPoint)
    {
        respawnPosition = newPoint;
    }


    public void Respawn()
    {
        // Disabling the controller first lets the direct position write take effect.
        controller.enabled = false; // Fixes character controller get stuck
        transform.position = respawnPosition;
        controller.enabled = true;

        HealthManager healthManager = GetComponent<HealthManager>();
        if (healthManager != null)
        {
            healthManager.currentHealth = healthManager.maxHealth;
            healthManager.healthImage.fillAmount = 1f; // Reset health bar
        }
    }
}
