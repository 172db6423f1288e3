/*
 * Hands the dialogue manager this visitor's request lines until FinishDialogue is called, and its
 * finish lines from then on.
 */
using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    [SerializeField] private string[] requestLines;
    [SerializeField] private string[] finishLines;
    private bool requestFinished;

    public void PlayDialogue()
    {
        DialogueManager.GetInstance().EnterDialogueMode(requestFinished ? finishLines : requestLines);
    }

    public void FinishDialogue()
    {
        requestFinished = true;
    }
}
