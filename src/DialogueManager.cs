/*
 * Shows a list of lines one at a time in a panel: EnterDialogueMode stores them and shows the
 * panel with the first, each Space press in Update advances, and passing the last hides the panel
 * and clears the text. Awake keeps the latest instance for the static getter.
 */
using TMPro;
using UnityEngine;

public class DialogueManager : MonoBehaviour
{
    [SerializeField] private GameObject dialoguePanel;
    [SerializeField] private TextMeshProUGUI dialogueText;

    private static DialogueManager instance;
    private string[] dialogueLines;
    private int currentLine;

    public bool dialogueIsPlaying { get; private set; }

    private void Awake()
    {
        instance = this;
    }

    public static DialogueManager GetInstance()
    {
        return instance;
    }

    private void Update()
    {
        if (dialogueIsPlaying && Input.GetKeyDown(KeyCode.Space))
        {
            ContinueDialogue();
        }
    }

    public void EnterDialogueMode(string[] lines)
    {
        dialogueLines = lines;
        currentLine = -1;
        dialogueIsPlaying = true;
        dialoguePanel.SetActive(true);
        ContinueDialogue();
    }

    private void ContinueDialogue()
    {
        currentLine++;
        if (currentLine < dialogueLines.Length)
        {
            dialogueText.text = dialogueLines[currentLine];
        }
        else
        {
            dialogueIsPlaying = false;
            dialoguePanel.SetActive(false);
            dialogueText.text = "";
        }
    }
}
