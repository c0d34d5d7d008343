/*
 * Holds the crashable objects that a trigger collider is linked to.
 */
using UnityEngine;

public class CrashTriggerCollision : MonoBehaviour {
    public CrashableObjectBase[] crashableObjects;
}
