[System.Serializable]
public class GameData
{
    public int resolutionIndex;
    public float volume;
    public int isFullScreen;

    // The values a first run starts from, when there is no saved data yet.
    public GameData()
    {
        resolutionIndex = 0;
        volume = 0;
        isFullScreen = 1;
    }
}
