using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float walkSpeed = 5f;
    public float lookSpeed = 2f;
    public float lookXLimit = 45f;
    public float sprintJumpSpeed = 3.5f;
    public float walkJumpSpeed = 3.5f;
    public float boostedJump = 10f;
    public float sprintSpeed = 10f;
    public float currentSpeed;
    public float maxHealth = 50f;
    public float currentHealth;

    private CharacterController characterController;
    private Camera playerCamera;
    private BoxCollider boxCollider;

    private Vector3 moveDirection = Vector3.zero;
    private float rotationX = 0;
    public bool isOnElevator;

    void Start()
    {
        characterController = GetComponent<CharacterController>();
        playerCamera = GetComponentInChildren<Camera>();

        // Locks and hides the cursor so mouse movement only drives the view.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    void Update()
    {
        // Handle camera rotation
        rotationX += -Input.GetAxis("Mouse Y") * lookSpeed;
        // Pitch is kept between -lookXLimit and lookXLimit. With the default 45 that is -45 to 45
        // degrees.
        rotationX = Mathf.Clamp(rotationX, -lookXLimit, lookXLimit);
        playerCamera.transform.localRotation = Quaternion.Euler(rotationX, 0, 0); // Rotates the camera vertically
        // Horizontal turning uses the raw mouse axis. Only vertical look is scaled by lookSpeed.
        transform.Rotate(0, Input.GetAxis("Mouse X"), 0); // Rotates the player horizontally

        float verticalVelocity = moveDirection.y; // Saves the Y-velocity before applying new direction
        // Normalized so diagonal input is not faster. This drops the vertical speed, which is
        // restored next.
        moveDirection = (transform.right * Input.GetAxis("Horizontal") + transform.forward * Input.GetAxis("Vertical")).normalized;
        moveDirection.y = verticalVelocity; // Restore the Y velocity so jumping works properly

        // Handles the jumping
        if (characterController.isGrounded)
        {
            // Only downward speed is cleared, so an upward boost from a jump pad survives a
            // grounded frame.
            if (moveDirection.y < 0) moveDirection.y = 0; // Reset falling velocity when grounded, keeping a jump pad's boost
            // If the player doesn't jump, they can't fly
            if (Input.GetButton("Jump"))
            {
                moveDirection.y = walkJumpSpeed;
            }
        }

        //Sprinting
        if (Input.GetKey(KeyCode.LeftShift))
        {
            currentSpeed = sprintSpeed;
            if (Input.GetButton("Jump") && characterController.isGrounded)
            {
                moveDirection.y = walkJumpSpeed;
            }
        }
        else
        {
            currentSpeed = walkSpeed;
        }

        // Gravity
        moveDirection.y += Physics.gravity.y * Time.deltaTime;

        // Move the character
        characterController.Move(new Vector3(moveDirection.x * currentSpeed, moveDirection.y, moveDirection.z * currentSpeed) * Time.deltaTime);
    }

    private void OnTriggerEnter(Collider other)
    {
        //If the player touches a gameobject with the tag of "JumpBoost" it will take the player up in the air
        if (other.gameObject.CompareTag("JumpBoost"))
        {
            Debug.Log("JumpBoost hit detected");
            // Replaces the vertical speed. Gravity then pulls it back down from boostedJump over
            // the following frames.
            moveDirection.y = boostedJump;
        }
    }

    // If the player is leaving the elevator it will return the "isOnElevator" bool to false
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Elevator"))
        {
            Debug.Log("Player left the elevator");
            isOnElevator = false;
        }
    }
}
