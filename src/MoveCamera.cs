/*
 * Slides the camera between two horizontal positions 17.5 units apart on horizontal input, but
 * only while no dialogue is playing.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour
{
    private float moveDistance = 17.5f;
    private float moveSpeed = 10;
    private Vector3 targetPosition;
    private bool isMoving = false;
    /// <summary>
    /// These two flags always hold opposite values, so the camera can only rest at its start
    /// position or one step to the right of it.
    /// </summary>
    private bool canMoveRight = true;
    private bool canMoveLeft;

    [SerializeField] private DialogueManager dialogueManager;
    
    private void Awake() 
    {
        GameObject dialogueManagerObject = GameObject.FindWithTag("Dialogue");
        dialogueManager = dialogueManagerObject.GetComponent<DialogueManager>();
    }

    void Start()
    {
        targetPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        float horizontalInput = Input.GetAxisRaw("Horizontal");
        if (!dialogueManager.dialogueIsPlaying)
        {
            // New input is ignored until the current slide ends, so holding the key does not queue
            // extra steps.
            if (!isMoving && horizontalInput != 0f)
        {
            if (horizontalInput > 0f && canMoveRight)
            {
                targetPosition += new Vector3(moveDistance, 0f, 0f);
                canMoveLeft = true;
                canMoveRight = false;
                isMoving = true;
            }
            else if (horizontalInput < 0f && canMoveLeft)
            {
                targetPosition += new Vector3(-moveDistance, 0f, 0f);
                canMoveRight = true;
                canMoveLeft = false;
                isMoving = true;
            }
        }

        if (isMoving)
        {
            // At speed 10, a 17.5 unit move takes about 1.75 seconds. MoveTowards returns the
            // target exactly once it is within reach, so the equality check below does end the
            // move.
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);
            if (transform.position == targetPosition)
            {
                isMoving = false;
            }
        }
        }
    }
}
