/// <summary>
/// Chooses between an increasing and a decreasing mode, stored as 0 and 1.
/// </summary>
public enum TypeHud
{
    Increasing = 0,
    Decreasing = 1,
}
