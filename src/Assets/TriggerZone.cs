/*
 * Passes Player enter and exit events on this trigger to the MovingPlatform on a parent object,
 * which starts or stops moving and parents or unparents the player.
 */
using UnityEngine;

public class TriggerZone : MonoBehaviour
{
    private MovingPlatform platform;

    void Start()
    {
        platform = GetComponentInParent<MovingPlatform>();
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Trigger entered by: " + other.name);
        if (other.CompareTag("Player"))
        {
            platform.StickPlayer(other.transform);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            platform.UnstickPlayer(other.transform);
        }
    }
}
