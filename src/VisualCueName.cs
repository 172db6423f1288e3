/*
 * Shows the visual cue while the mouse is over this object's collider. It applies a change only
 * when the hover flag differs from the last applied value, and it leaves the cue unchanged while
 * dialogue plays.
 */
using UnityEngine;

public class VisualCueName : MonoBehaviour
{
    [Header("Visual Cue")]
    [SerializeField] public GameObject visualCue;
    public bool mouseInContact = false;
    private bool lastState;
    
    void OnMouseEnter()
    {
        mouseInContact = true;
    }

    void OnMouseExit()
    {
        mouseInContact = false;
    }

    //Set the visual cue active or not on mousein contact. 
	private void Update()
    {
        if (visualCue == null || DialogueManager.GetInstance().dialogueIsPlaying)
        {
            return;
        }

        if (mouseInContact != lastState)
        {
            visualCue.SetActive(mouseInContact);
            lastState = mouseInContact;
        }
    }
}
