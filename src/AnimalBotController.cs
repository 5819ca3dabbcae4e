using UnityEngine;

/// <summary>
/// Records which ItemType an inventory slot holds, as one field.
/// </summary>
public class AnimalBotController : MonoBehaviour
{
	public int healthCurrent;

	public int healthMax;
}
