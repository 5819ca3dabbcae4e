/*
 * Serializable holder of public fields with no methods, letting Unity store and edit its values.
 */
using UnityEngine;

[System.Serializable]
public class Build
{
    public ItemType it;

    public float	x;
    public float	y;
    public float	z;

    public float	a;
    public float	b;
    public float	c;

    public LootItem lootM;
    public ItemType[] typeM;

    public int[] 	countM;

    public int	Length;

    public GameObject	G_O;
}
