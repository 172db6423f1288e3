/// <summary>
/// Four states of a request, listed from Can_Start to Finished.
/// </summary>
public enum RequestState
{
    Can_Start,
    In_Progress,
    Can_Finish,
    Finished
}
