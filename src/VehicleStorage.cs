/*
 * Builds one hidden child object per vehicle in GameData.vehicleInfos, keyed by vehicle id, and
 * shows only the one matching each VehicleSelected event. Instance and the subscription are set
 * only once server data has arrived.
 */
using System.Collections.Generic;
using UnityEngine;

public class VehicleStorage : MonoBehaviour
{
    public Dictionary<int, HangarVehicle> hangarVehicles = new Dictionary<int, HangarVehicle>();

    public static VehicleStorage Instance { get; private set; }

    private void Awake()
    {
        // Without server data, no children are built and no event subscription is made.
        if (!GameData.ServerDataReceived) return;

        Instance = this;
        foreach(KeyValuePair<int, VehicleInfo> kv in GameData.vehicleInfos)
        {
            GameObject vehicleGo = new GameObject();
            vehicleGo.transform.SetParent(transform);
            vehicleGo.transform.localPosition = Vector3.zero;
            vehicleGo.transform.localRotation = Quaternion.identity;
            vehicleGo.name = kv.Value.PrefabNameHangar;
            vehicleGo.SetActive(false);


            HangarVehicle hangarVehicle = vehicleGo.AddComponent<HangarVehicle>();
            hangarVehicle.Id = kv.Key;
            hangarVehicles[kv.Key] = hangarVehicle;
        }

        Dispatcher.Subscribe(EventId.VehicleSelected, OnVehicleSelected, 3);
    }

    private void OnDestroy()
    {
        Instance = null;
        Dispatcher.Unsubscribe(EventId.VehicleSelected, OnVehicleSelected);
    }

    private void OnVehicleSelected(EventId id, EventInfo info)
    {
        int vehicleId = (info as EventInfo_I).int1;

        foreach(KeyValuePair<int, HangarVehicle> kv in hangarVehicles)
        {
            // With ids 1, 2, 3 and selection 2, only child 2 is active; an unknown id hides all.
            kv.Value.gameObject.SetActive(kv.Key == vehicleId);
        }
    }
}
