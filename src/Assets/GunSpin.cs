using UnityEngine;

public class GunSpin : MonoBehaviour
{
    public float rotationSpeed = 70f; // Adjust speed as needed
    void Update()
    {
        // Scaled by deltaTime, so rotationSpeed is degrees per second whatever the frame rate.
        transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime); // Spins the gun
    }
}
