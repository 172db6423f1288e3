/*
 * An asset describing one request: a display name, a unique id, relationship and prerequisite
 * requirements, and the ordered step prefabs that Request instantiates one at a time.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="RequestInfoSO",menuName ="ScriptableObjects/RequestInfoSO",order =1)]
public class RequestInfoSO : ScriptableObject
{
    [Header("General")]
    public string displayName;

    [field: SerializeField] public string id { get; private set; }

    [Header("Requirements")] 
    public int relationshipLevelRequirement;
	public RequestInfoSO[] requestPrerequisites;

    [Header("Steps")]
    public GameObject[] requestStepPrefabs;
	private void OnValidate()
	{
		
	}
}
