/*
 * Runtime state of one request: its info asset, its RequestState and the index of its current step
 * prefab. RequestManager advances the index and instantiates each step prefab under a parent,
 * passing the request id to the spawned RequestStep.
 */
using UnityEngine;

public class Request
{
    public RequestInfoSO info;
    public RequestState state;
    private int currentRequestStepIndex;

    public Request(RequestInfoSO requestInfo) 
    {
        info = requestInfo;
        state = RequestState.Can_Start;
        currentRequestStepIndex = 0;
    }
    public void MoveToNextStep()
    {
        currentRequestStepIndex++;
    }
    public bool CurrentStepExists()
    {
        // This is true while the index lies inside requestStepPrefabs; with 2 prefabs it holds for
        // 0 and 1 and fails at 2.
        return (currentRequestStepIndex < info.requestStepPrefabs.Length);
    }
    public void InstantiateCurrentRequestStep(Transform parentTransform)
    {
        GameObject requestStepPrefab = GetCurrentRequestStepPrefab();
        // An index past the end yields null after a warning, so nothing is spawned.
        if (requestStepPrefab != null) 
        {
            GameObject requestStepsInstance = Object.Instantiate(requestStepPrefab, parentTransform);
            RequestStep requestStep = requestStepsInstance.GetComponent<RequestStep>();
            requestStep.InitializeRequestStep(info.id);
        }

    }
    private GameObject GetCurrentRequestStepPrefab()
    {
        GameObject requestStepPrefab = null;
        if (CurrentStepExists())
        {
            requestStepPrefab = info.requestStepPrefabs[currentRequestStepIndex];
        }
        else 
        {
            Debug.LogWarning("Tried to get prefab but step index out of range for request" + info.id + "step index" + currentRequestStepIndex);
        }
        return requestStepPrefab;
    }
}
