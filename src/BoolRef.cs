/// <summary>
/// Wraps a bool so it can be shared by reference.
/// </summary>
public class BoolRef
{
    /// <summary>
    /// As a class, every holder of the same BoolRef sees a change to value.
    /// </summary>
    public bool value;
}
