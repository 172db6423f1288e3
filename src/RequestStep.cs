using UnityEngine;

public abstract class RequestStep : MonoBehaviour
{
    /// <summary>
    /// Guards against reporting the same step twice if finish is triggered again before the object
    /// is destroyed.
    /// </summary>
    private bool isFinished = false;
    private string requestId;
    public void InitializeRequestStep(string requestId) 
    {
        this.requestId = requestId;
    }

    protected void FinishQuestStep() 
    {
        if (!isFinished) 
        {
            isFinished = true;
            GameEventsManager.instance.requestEvents.AdvanceRequest(requestId);
            //Destroy is only called at the end of a frame. So we make sure to stop quest progression before it gets destroyed
            Destroy(this.gameObject);
        }
    }
}
