/*
 * When a collider tagged Player enters this trigger, sets its RespawnManager's respawn point to
 * this checkpoint's position; objects without one are ignored.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            RespawnManager respawnManager = other.GetComponent<RespawnManager>();
            if (respawnManager != null)
            {
                respawnManager.SetRespawnPoint(transform.position);
                Debug.Log("Checkpoint reached at " + transform.position);
            }
        }
    }
}
