/// <summary>
/// Declares no named values, so only zero and casts exist.
/// </summary>
public enum ItemClass
{
}
