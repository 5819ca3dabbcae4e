/// <summary>
/// An empty enum: its one usual value is the default zero.
/// </summary>
public enum ItemUsingType
{
}
