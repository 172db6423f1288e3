using UnityEngine;

public class FillDrink : MonoBehaviour
{
    [SerializeField] private GlassType glassType;
    public DrinkColour bottom;
    public DrinkColour middle;
    public DrinkColour top;
    public float fillLevel;

    // Each drink fills the next empty layer, bottom first; a full glass takes no more.
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Drink") && fillLevel < 1)
        {
            DrinkColour colour = other.GetComponent<DragItem>().drinkColour;
            if (bottom == DrinkColour.None)
            {
                bottom = colour;
            }
            else if (middle == DrinkColour.None)
            {
                middle = colour;
            }
            else
            {
                top = colour;
            }
            fillLevel += 1f / 3f;
        }
    }

    // Called by the submit button on the glass being served.
    public void SubmitDrink()
    {
        GameEventsManager.instance.requestEvents.CheckDrink(bottom, middle, top, glassType, fillLevel);
    }

    public void ClearDrink()
    {
        bottom = DrinkColour.None;
        middle = DrinkColour.None;
        top = DrinkColour.None;
        fillLevel = 0;
    }
}
