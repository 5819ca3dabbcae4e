/*
 * Replaces the skinned mesh's material with whichever one callers pass in.
 */
using UnityEngine;

public class MaterialChanger : MonoBehaviour {

    public SkinnedMeshRenderer meshObj;

    public void ChandeMaterial(Material mat)
    {
        meshObj.material = mat;
    }
}
