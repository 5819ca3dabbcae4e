/*
 * Serializable settings record for one item, edited in the Unity inspector; countOnStart defaults
 * to 1 and showCount defaults to true.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemStats
{
	public ItemClass itemClass;

	public ItemType type;

	public int countOnStart = 1;

	public string itemName;

	public ItemUsingType usingType;

	public bool hasMessageAfterLoot;

	public bool oneTimeMessageAfterLoot;

	public string messageAfterLoot;

	public bool hasMessageAfterUse;

	public bool oneTimeMessageAfterUse;

	public string messageAfterUse;

	public ItemType bullettype;

	public GameObject prefab;

	public Sprite inventoryItemSprite;

	public bool showCount = true;
}
