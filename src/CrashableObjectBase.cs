/*
 * An abstract component base for crashables; it has no members.
 */
using UnityEngine;

public abstract class CrashableObjectBase : MonoBehaviour {
}
