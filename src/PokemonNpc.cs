/*
 * Caches the first SpriteRenderer on this object or its children at Start and holds four
 * configurable colours; Update has an empty body.
 */
using UnityEngine;

public class PokemonNpc : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    [SerializeField] private Color defaultColour = Color.white;
    [SerializeField] private Color charmanderColour = Color.red;
    [SerializeField] private Color bulbasaurColour = Color.green;
    [SerializeField] private Color squirtleColor = Color.blue;

    private void Start()
    {
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
    }

    private void Update()
    {
        
    }


}
