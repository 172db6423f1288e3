/*
 * Toggles between the open and closed manual objects when no dialogue is playing. While the manual
 * is open it hides the hover cue, and it resets the cue's mouse-contact flag.
 */
using UnityEngine;

public class OpenInstructionManual : MonoBehaviour
{
    public GameObject instructionManualOpen;
    public GameObject instructionManualClosed;
    [SerializeField] private bool isOpen;
    [SerializeField] private VisualCueName visualCueName;

    public void referToInstructionManual()
    {
        if (!DialogueManager.GetInstance().dialogueIsPlaying)
        {
            isOpen = !isOpen;
            instructionManualOpen.SetActive(isOpen);
            instructionManualClosed.SetActive(!isOpen);
            visualCueName.visualCue.SetActive(!isOpen);
            visualCueName.mouseInContact = false;
        }
        
    }
}
