/// <summary>
/// The two glass shapes a drink can be served in.
/// </summary>
public enum GlassType
{
    Tall,
    Short
}
