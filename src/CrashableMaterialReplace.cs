/*
 * Holds a crashable's effect point, replacement material and particle prefabs.
 */
using UnityEngine;

public class CrashableMaterialReplace : CrashableObjectBase {
    public Transform effectPoint;

    public Material crashMaterial;

    public GameObject[] particlePrefabs;
}
