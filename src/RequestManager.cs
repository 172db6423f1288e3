/*
 * Owns every Request loaded from the Requests resources folder, keyed by id, and drives each
 * request's state from events. Starting a request spawns its first step and sets In_Progress.
 * Advancing moves to the next step or, after the last one, sets Can_Finish. Finishing plays the
 * named visitor's dialogue and sets Finished. Each state change is broadcast through
 * RequestStateChange, and Start sends the initial state of every request so that listeners begin
 * in sync.
 */
using System.Collections.Generic;
using UnityEngine;

public class RequestManager : MonoBehaviour
{
    private Dictionary<string, Request> requestMap;

    [Header("Load Globals JSON")]
    [SerializeField] public TextAsset loadGlobalsJSON;

    [SerializeField] private GameObject submitbutton;


    private void Awake()
    {
        // The map is built in Awake so it exists before the event handlers or Start look requests
        // up.
        requestMap = CreateRequestMap();
    }
    private void OnEnable()
    {
        GameEventsManager.instance.requestEvents.onStartRequest += StartRequest;
        GameEventsManager.instance.requestEvents.onAdvanceRequest += AdvanceRequest;
        GameEventsManager.instance.requestEvents.onFinishRequest += FinishRequest;
    }
    private void OnDisable()
    {
        GameEventsManager.instance.requestEvents.onStartRequest -= StartRequest;
        GameEventsManager.instance.requestEvents.onAdvanceRequest -= AdvanceRequest;
        GameEventsManager.instance.requestEvents.onFinishRequest -= FinishRequest;
    }
	private void Start()
	{
        foreach (Request request in requestMap.Values)
        {
            GameEventsManager.instance.requestEvents.RequestStateChange(request);
        }
	}
	private void ChangeRequestState(string id, RequestState state) 
    {
        Request request = GetRequestById(id);
        request.state = state;
        GameEventsManager.instance.requestEvents.RequestStateChange(request);
    
    }
    private void StartRequest(string id) 
    {
        Request request = GetRequestById(id);
        // Step objects are parented under this manager's transform.
        request.InstantiateCurrentRequestStep(this.transform);
        ChangeRequestState(request.info.id, RequestState.In_Progress);
    
    }
    private void AdvanceRequest(string id) 
    {
        Request request = GetRequestById(id);
        request.MoveToNextStep();
        // With two step prefabs, the first advance spawns step 1; the second finds index 2 out of
        // range and marks the request Can_Finish.
        if (request.CurrentStepExists())
        {
            request.InstantiateCurrentRequestStep(this.transform);
        }
        else
        {
            ChangeRequestState(request.info.id, RequestState.Can_Finish);
        }
    }

    private void FinishRequest(string id, string visitorname) 
    {
        Request request = GetRequestById(id);
        ClaimRewards(visitorname);
        ChangeRequestState(request.info.id, RequestState.Finished);
    }

    private void ClaimRewards(string visitorname) 
    {
        // The submit button is hidden before the visitor lookup, so it stays hidden even if no
        // visitor matches.
        submitbutton.SetActive(false);
        GameObject[] visitors = GameObject.FindGameObjectsWithTag("Visitor");
		GameObject targetVisitor = null;

		foreach (GameObject visitor in visitors)
		{
			// Visitors are matched by GameObject name among the tagged objects, and the first
			// match wins.
			if (visitor.name == visitorname)
			{
				targetVisitor = visitor;
				break;
			}
		}

		if (targetVisitor == null)
		{
			Debug.LogWarning("Visitor with name " + visitorname + " not found!");
			return;
		}

		// Passing true also searches inactive children.
		DialogueTrigger dialogueTrigger = targetVisitor.GetComponentInChildren<DialogueTrigger>(true);

		if (dialogueTrigger != null)
		{
			dialogueTrigger.FinishDialogue();
			dialogueTrigger.PlayDialogue();
		}
		else
		{
			Debug.LogWarning("DialogueTrigger not found in Visitor's children!");
		}
    }

    private Dictionary<string, Request> CreateRequestMap()
    {
        RequestInfoSO[] requestInfoSOArray = Resources.LoadAll<RequestInfoSO>("Requests");

        Dictionary<string, Request> idToRequestMap = new Dictionary<string, Request>();
        foreach (RequestInfoSO requestInfoSO in requestInfoSOArray)
        {
            // A repeated id is only warned about here; Dictionary.Add then throws
            // ArgumentException for the same key.
            if (idToRequestMap.ContainsKey(requestInfoSO.id))
            {
                Debug.LogWarning("Dupe id found " + requestInfoSO.id);
            }
            idToRequestMap.Add(requestInfoSO.id, new Request(requestInfoSO));
        }
        return idToRequestMap;

    }

    private Request GetRequestById(string id) 
    {
        // An unknown id makes the dictionary indexer throw KeyNotFoundException.
        Request request = requestMap[id];
        if (request == null) 
        {
            Debug.LogError("Id not found " + id);
        }
        return request;
    }
}
