/*
 * Writes a glass and three colours, bottom first, into the guide text, e.g. "Tall glass: Red,
 * Green, Blue", and blanks it again.
 */
using TMPro;
using UnityEngine;

public class DrinkGuideSetup : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI guideText;

    // The order reads bottom to top.
    public void InitializeGuide(DrinkColour part1, DrinkColour part2, DrinkColour part3, GlassType glass)
    {
        guideText.text = glass + " glass: " + part1 + ", " + part2 + ", " + part3;
    }

    public void DeinitializeGuide()
    {
        guideText.text = "";
    }
}
