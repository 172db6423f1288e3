using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class DataPersistenceManager : MonoBehaviour
{
    [SerializeField] private string fileName = "settings.json";
    private GameData gameData;
    private List<IDataPersistence> dataPersistenceObjects;

    private void Start()
    {
        // Inactive objects are included, since an options panel is often hidden.
        dataPersistenceObjects = FindObjectsOfType<MonoBehaviour>(true).OfType<IDataPersistence>().ToList();
        string path = Path.Combine(Application.persistentDataPath, fileName);
        gameData = File.Exists(path) ? JsonUtility.FromJson<GameData>(File.ReadAllText(path)) : new GameData();
        foreach (IDataPersistence dataPersistenceObj in dataPersistenceObjects)
        {
            dataPersistenceObj.LoadData(gameData);
        }
    }

    // Runs when the scene unloads: on a scene change, a restart and quitting.
    private void OnDestroy()
    {
        foreach (IDataPersistence dataPersistenceObj in dataPersistenceObjects)
        {
            dataPersistenceObj.SaveData(gameData);
        }
        File.WriteAllText(Path.Combine(Application.persistentDataPath, fileName), JsonUtility.ToJson(gameData));
    }
}
