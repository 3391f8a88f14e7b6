using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    public Transform pointA;
    public Transform pointB;
    public float speed = 2f;
    private Vector3 target;
    private Vector3 lastPos;
    private Transform playerOnPlatform;
    private bool isActive = false; // Platform starts inactive

    void Start()
    {
        target = pointB.position;

        // Ensure the platform has a Rigidbody and is kinematic
        Rigidbody rb = GetComponent<Rigidbody>();
        if (rb == null)
        {
            rb = gameObject.AddComponent<Rigidbody>();
        }
        // Kinematic, so only this script moves the platform, not gravity or collisions.
        rb.isKinematic = true;

        lastPos = transform.position; // Store initial position
    }

    void Update()
    {
        if (!isActive) return; // Prevent movement until activated

        // Move the platform
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);

        // Check if platform reached the target
        if (Vector3.Distance(transform.position, target) <= 0.05f)
        {
            target = target == pointA.position ? pointB.position : pointA.position;
        }

        // Move the player with the platform
        Vector3 movement = transform.position - lastPos;
        if (playerOnPlatform != null)
        {
            playerOnPlatform.position += movement;
        }

        lastPos = transform.position; // Update last position
    }

    public void StickPlayer(Transform player)
    {
        Debug.Log("Player stepped on platform, activating movement!");
        isActive = true; // Platform starts moving
        // Parenting carries the player along with each position change of the platform.
        player.SetParent(transform); // Parent player to platform
    }

    public void UnstickPlayer(Transform player)
    {
        player.SetParent(null); // Unparent player when leaving
        // The platform stops where it is and resumes toward the same target when activated again.
        isActive = false; // Stop platform movement
    }
}
