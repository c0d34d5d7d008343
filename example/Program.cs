// Does the engine's part and the server's.
using Audio.VoiceEventHandlers;
using UnityEngine;
using static System.Console;

// Server data is filled in before the storage is added, because the tests show that a storage
// added while ServerDataReceived is false builds no vehicles.
GameData.vehicleInfos[1] = new VehicleInfo { PrefabNameHangar = "light" };
GameData.vehicleInfos[2] = new VehicleInfo { PrefabNameHangar = "heavy" };
GameData.ServerDataReceived = true;
GameObject hangar = new GameObject();
hangar.AddComponent<VehicleStorage>();
// Selecting id 2 is expected to show only the heavy placeholder, and the loop prints each
// vehicle's active state.
Dispatcher.Send(EventId.VehicleSelected, new EventInfo_I { int1 = 2 }, Dispatcher.EventTargetType.Local);
foreach (HangarVehicle vehicle in VehicleStorage.Instance.hangarVehicles.Values)
    WriteLine($"vehicle {vehicle.Id} {vehicle.name}: shown {vehicle.gameObject.activeSelf}");
Object.Destroy(hangar);
// The tests expect Destroy to clear Instance, so this should print False.
WriteLine($"hangar destroyed, storage left: {VehicleStorage.Instance != null}");

GameObject building = new GameObject();
for (int i = 1; i <= 2; i++) {
    GameObject part = new GameObject("part" + i);
    part.transform.SetParent(building.transform);
    part.AddComponent<MeshRenderer>().bounds = new Bounds { size = new Vector3(i, 2, 3) };
}
setCrashBuild crashBuild = building.AddComponent<setCrashBuild>();
crashBuild.crashMaterialSet = new Material { name = "ruins" };
crashBuild.particlePrefabsSet = new[] { new GameObject("dust") };
// Update adds crash parts only while SetCrash is true, so the flag is set before the message is
// sent.
crashBuild.SetCrash = true;
building.SendMessage("Update");
foreach (Transform part in building.transform)
    foreach (Transform child in part)
        if (child.name == "trigger")
            WriteLine($"{part.name}: trigger {child.GetComponent<BoxCollider>().size}, material {part.GetComponent<CrashableMaterialReplace>().crashMaterial.name}");

int cues = 0;
Dispatcher.Subscribe(EventId.TankTakeDamageNeedVoice, (id, info) => WriteLine($"cue {++cues}: {id}"), 0);
DamageTakenVoiceHandler voiceHandler = new DamageTakenVoiceHandler();
voiceHandler.HandleEvent();
// The second call falls within ten seconds of the first, so only one cue is expected.
voiceHandler.HandleEvent();
WriteLine($"damage taken twice, cues sent: {cues}");
