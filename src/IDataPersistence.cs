/// <summary>
/// Components whose settings are loaded from and saved into GameData.
/// </summary>
public interface IDataPersistence
{
    void LoadData(GameData data);

    void SaveData(GameData data);
}
