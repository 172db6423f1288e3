/// <summary>
/// Colours a glass layer can take; None marks an empty layer.
/// </summary>
public enum DrinkColour
{
    None,
    Red,
    Green,
    Blue
}
