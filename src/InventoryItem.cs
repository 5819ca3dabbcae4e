using UnityEngine;

public class InventoryItem : MonoBehaviour
{
	/// <summary>
	/// Tests expect a type with no name, such as Stick, to leave the label as it was.
	/// </summary>
	public ItemType type;
}
