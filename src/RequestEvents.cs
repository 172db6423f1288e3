/*
 * A central event hub for the request flow. Each method raises its matching event only when it has
 * subscribers, so a call with no listeners does nothing. Start, advance and finish carry a request
 * id, check-drink carries the three layer colours, the glass and the fill level, and state changes
 * carry the whole Request.
 */
using System;
using UnityEngine;

public class RequestEvents : MonoBehaviour
{
    public event Action<string> onStartRequest;
    public void StartRequest(string id) 
    {
        if (onStartRequest != null) 
        {
            onStartRequest(id);
        }
    }

    public event Action<string> onAdvanceRequest;
    public void AdvanceRequest(string id) 
    {
        if (onAdvanceRequest != null) 
        {
            onAdvanceRequest(id);
        }
    }

    public event Action<string, string> onFinishRequest;
    public void FinishRequest(string id, string visitorname) 
    {
        if (onFinishRequest != null) 
        {
            onFinishRequest(id, visitorname);
        }
    }

    /// <summary>
    /// The parameter order is bottom, middle, top, glass, fillLevel, which
    /// DrinkRequestStep.CheckDrink relies on.
    /// </summary>
    public event Action<DrinkColour, DrinkColour,DrinkColour, GlassType, float> onCheckDrink;
    public void CheckDrink(DrinkColour bottom, DrinkColour middle, DrinkColour top, GlassType glass, float fillLevel) 
    {
        if (onCheckDrink != null)
        {
            onCheckDrink(bottom,middle,top,glass,fillLevel);
        }
    }

    public event Action onShowDrinkRequirements;
    public void ShowDrinkRequirements() 
    {
        if (onShowDrinkRequirements != null)
        {
            onShowDrinkRequirements();
        }
    }

    public event Action<Request>onRequestStateChange;
    public void RequestStateChange(Request request) 
    {
        if (onRequestStateChange != null)
        {
            onRequestStateChange(request);
        }
    }


}
