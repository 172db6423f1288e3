/*
 * A request step that is completed when a submitted drink matches its three layer colours and
 * glass. Through GameEventsManager's RequestEvents it fills the tagged guide with these targets on
 * show-requirements, and on check-drink it compares a full drink against them. A match finishes
 * the step through the base class, returns every tagged drink and glass to its start position,
 * empties the glasses and deinitializes the guide.
 */
using System.Collections.Generic;
using UnityEngine;

//A request can only be complete it its correct drink, with its correct cup
public class DrinkRequestStep : RequestStep
{
    [SerializeField] private DrinkColour part1Colour;
    [SerializeField] private DrinkColour part2Colour;
    [SerializeField] private DrinkColour part3Colour;

    [SerializeField] private GlassType glassType;

    private GameObject drinkGuide;

    private DrinkGuideSetup drinkGuideSetup;
    public void OnEnable() 
    {
        GameEventsManager.instance.requestEvents.onCheckDrink += CheckDrink;
        GameEventsManager.instance.requestEvents.onShowDrinkRequirements += ShowDrinkRequirements;
    }

    public void OnDisable() 
    {
        GameEventsManager.instance.requestEvents.onCheckDrink -= CheckDrink;
        GameEventsManager.instance.requestEvents.onShowDrinkRequirements -= ShowDrinkRequirements;
    }
    private void ShowDrinkRequirements() 
    {
        // drinkGuideSetup is only assigned here, so a matching CheckDrink needs this method to
        // have run first.
        drinkGuide = GameObject.FindWithTag("RequestGuide");
        drinkGuideSetup = drinkGuide.GetComponent<DrinkGuideSetup>();
        drinkGuideSetup.InitializeGuide(part1Colour, part2Colour, part3Colour, glassType);

    }
    private void CheckDrink(DrinkColour bottom, DrinkColour middle,DrinkColour top, GlassType glass, float fillLevel) 
    {
        // Only a full glass is judged; a fillLevel of 0.8 returns without any change.
        if (fillLevel >= 1)
        {
            // With all three targets set to None, any layers pass and only the glass type has to
            // match.
            if (part1Colour == DrinkColour.None &&
			part2Colour == DrinkColour.None &&
			part3Colour == DrinkColour.None &&
			glass == glassType)
		    {
			FinishQuestStep();
			ResetAllDraggableItems();
			drinkGuideSetup.DeinitializeGuide();
		    }

			if (bottom == part1Colour && middle == part2Colour && top == part3Colour && glass == glassType)
            {
                FinishQuestStep();
                ResetAllDraggableItems();
                drinkGuideSetup.DeinitializeGuide();
            }
        }

    }

    public void ResetAllDraggableItems()
	{
		// Glasses are reset along with the drinks, then get a second pass that clears their fill.
		GameObject[] drinks = GameObject.FindGameObjectsWithTag("Drink");
		GameObject[] glasses = GameObject.FindGameObjectsWithTag("Glass");

		List<GameObject> draggableitems = new List<GameObject>();
		draggableitems.AddRange(drinks);
		draggableitems.AddRange(glasses);

		foreach (var item in draggableitems)
		{
			DragItem dragItem = item.GetComponent<DragItem>();
			
			if (dragItem != null)
			{
				dragItem.ResetPosition();
			}
			else
			{
				Debug.LogWarning(item.name + " does not have a DragItem component.");
			}
		}

		foreach (var glass in glasses)
		{
			FillDrink glassDrinkInfo = glass.GetComponent<FillDrink>();
				if (glassDrinkInfo != null)
				{
					glassDrinkInfo.ClearDrink();
				}
				else
				{
					Debug.LogWarning(glass.name + " does not have a DragItem component.");
				}
		}

	}
}
