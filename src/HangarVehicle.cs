/*
 * A component that holds the vehicle id of a hangar placeholder object.
 */
using UnityEngine;

public class HangarVehicle : MonoBehaviour
{
    public int Id;
}
