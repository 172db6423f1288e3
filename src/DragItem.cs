/*
 * Moves the item to the mouse while it is dragged, keeping the depth it started at; ResetPosition
 * puts it back where Start found it.
 */
using UnityEngine;

public class DragItem : MonoBehaviour
{
    public DrinkColour drinkColour;
    private Vector3 startPosition;

    private void Start()
    {
        startPosition = transform.position;
    }

    private void OnMouseDrag()
    {
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(mousePosition.x, mousePosition.y, startPosition.z);
    }

    public void ResetPosition()
    {
        transform.position = startPosition;
    }
}
