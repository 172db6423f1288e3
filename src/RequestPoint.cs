/*
 * Links a visitor to a list of request assets and reacts to state changes for whichever request it
 * currently tracks. It records every broadcast state by id, so StartRequest can switch to another
 * request and start it if it can start. When the tracked request becomes In_Progress, it asks for
 * the drink guide; at Can_Finish, it finishes the request for this point's visitor.
 */
using System.Collections.Generic;
using UnityEngine;

public class RequestPoint : MonoBehaviour
{
    [Header("Request")]
    [SerializeField] private RequestInfoSO[] requestInfoForPoints;
    public string requestId;
    public RequestState currentRequestState;
	[SerializeField] public string visitorname;
    private Dictionary<string, RequestState> requestStates = new Dictionary<string, RequestState>();

    private void Awake()
    {
        // The point tracks the first request by default, so the array needs at least one entry.
        requestId = requestInfoForPoints[0].id;
    }

    private void OnEnable()
    {
        GameEventsManager.instance.requestEvents.onRequestStateChange += RequestStateChange;
    }
    private void OnDisable()
    {
        GameEventsManager.instance.requestEvents.onRequestStateChange -= RequestStateChange;
    }
    public void StartRequest(int questNumber)
    {

        // Switches which request this point tracks, with that request's last known state;
        // questNumber must be within the array.
        requestId = requestInfoForPoints[questNumber].id;
        // An id with no recorded state gets default(RequestState) from TryGetValue.
        requestStates.TryGetValue(requestId, out currentRequestState);

        if (currentRequestState.Equals(RequestState.Can_Start)) 
        {
            GameEventsManager.instance.requestEvents.StartRequest(requestId);
        }
    }
    private void RequestStateChange(Request request)
    {
        // States of all requests are recorded, not only the tracked one, so switching later finds
        // the current state.
        requestStates[request.info.id] = request.state;
        if (request.info.id.Equals(requestId)) 
        {
            currentRequestState = request.state;
            if (currentRequestState.Equals(RequestState.In_Progress)) 
            {
                GameEventsManager.instance.requestEvents.ShowDrinkRequirements();
            }
            if (currentRequestState.Equals(RequestState.Can_Finish)) 
            {
                GameEventsManager.instance.requestEvents.FinishRequest(requestId, visitorname);
            }
        }
    }

}
