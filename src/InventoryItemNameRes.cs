/*
 * Labels an inventory slot: once, in Start, it fills the UI Text on the same GameObject with a
 * display name picked from the item type of the assigned InventoryItem. The label is set only at
 * that moment, so a later change to inv or its type does not update it. Types that reach an empty
 * case, or have no case at all, keep whatever text the component already had.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItemNameRes : MonoBehaviour
{
	public InventoryItem inv;

	private Text txt;

	private void Start()
	{
		// Needs a Text on this same GameObject, and inv must be assigned before Start because its
		// type is read right away.
		this.txt = base.GetComponent<Text>();
		switch (inv.type)
		{
		case ItemType.Fists:
			// Fists get an explicitly empty label, unlike the bare-break cases below, which leave
			// the previous text in place.
			this.txt.text = string.Empty;
			break;
		case ItemType.PickAxe:
			this.txt.text = "Pick Axe";
			break;
		case ItemType.Knife:
			this.txt.text = "Knife";
			break;
		case ItemType.Axe:
			this.txt.text = "Axe";
			break;
		case ItemType.Club:
			// Labels do not always follow the enum name: Club shows "Stone Axe", and Bottle
			// further down shows "Water".
			this.txt.text = "Stone Axe";
			break;
		case ItemType.Sword:
			this.txt.text = "Sword";
			break;
		case ItemType.Bow:
			this.txt.text = "Bow";
			break;
		case ItemType.Arrow:
			this.txt.text = "Arrow";
			break;
		case ItemType.FishingPole:
			this.txt.text = "Fishing Pole";
			break;
		case ItemType.Fish:
			this.txt.text = "Fish";
			break;
		case ItemType.Meat:
			this.txt.text = "Meat";
			break;
		case ItemType.FriedMeat:
			this.txt.text = "Fried Meat";
			break;
		case ItemType.HealPotion:
			this.txt.text = "Heal Potion";
			break;
		case ItemType.Wood:
			this.txt.text = "Wood";
			break;
		case ItemType.Stone:
			this.txt.text = "Stone";
			break;
		case ItemType.Iron:
			this.txt.text = "Iron";
			break;
		case ItemType.Flower:
			this.txt.text = "Flower";
			break;
		case ItemType.Bottle:
			this.txt.text = "Water";
			break;
		case ItemType.Campfire:
			this.txt.text = "Campfire";
			break;
		case ItemType.FirstAidAdd:
			this.txt.text = "First AID";
			break;
		case ItemType.Stick:
			break;
		case ItemType.Flint:
			this.txt.text = "Flint";
			break;
		case ItemType.Charcoal:
			this.txt.text = "Charcoal";
			break;
		case ItemType.SunflowerSeed:
			this.txt.text = "Sunflower";
			break;
		case ItemType.CornSeed:
			this.txt.text = "Corn";
			break;
		case ItemType.CarrotSeed:
			this.txt.text = "Carrot";
			break;
		case ItemType.Oil:
			this.txt.text = "Oil";
			break;
		case ItemType.AnimalSkin:
			this.txt.text = "Animal Skin";
			break;
		case ItemType.Fiber:
			this.txt.text = "Fiber";
			break;
		case ItemType.BFloor:
			this.txt.text = "Floor";
			break;
		case ItemType.BRoof:
			this.txt.text = "Roof";
			break;
		case ItemType.BWall:
			this.txt.text = "Wall";
			break;
		case ItemType.BWallWD:
			this.txt.text = "Door";
			break;
		case ItemType.BWallWW:
			this.txt.text = "Window";
			break;
		case ItemType.BTable:
			this.txt.text = "Big Table";
			break;
		case ItemType.BTableM:
			this.txt.text = "Table";
			break;
		case ItemType.BTableS:
			this.txt.text = "Small Table";
			break;
		case ItemType.BStair:
			this.txt.text = "Stair";
			break;
		case ItemType.BBed:
			this.txt.text = "Bed";
			break;
		case ItemType.BBox:
			this.txt.text = "Box";
			break;
		case ItemType.BTableA:
			// These building names are written without spaces, unlike "Big Table" or "Small Table"
			// above.
			this.txt.text = "ChemistryTable";
			break;
		case ItemType.BTableW:
			this.txt.text = "WeaponTable";
			break;
		case ItemType.BTableB:
			this.txt.text = "WorkShop";
			break;
		case ItemType.BTorch:
			this.txt.text = "Torch";
			break;
		case ItemType.BMetalTrap:
			this.txt.text = "MetalTrap";
			break;
		// These types, like Stick above, fall through to a bare break, so the Text keeps its
		// previous content.
		case ItemType.Cloth:
		case ItemType.Leather:
		case ItemType.Rope:
		case ItemType.Carrot:
		case ItemType.ClothShirt:
		case ItemType.ClothPlants:
		case ItemType.ClothBoots:
			break;
		}
	}
}
