/*
 * Checks three scripts through the Dispatcher and the UnityEngine classes. The vehicle storage
 * should build placeholders only after server data arrives and toggle them on selection. The crash
 * setup should give each child a crashable and a trigger only after SetCrash is set. The damage
 * voice handler should limit its cue to once per window. Each test drives a script by sending
 * messages or events, then inspects components or a counter. Vehicle infos and subscriptions set
 * in one test stay in the static stores for the later tests.
 */
using System.Threading;
using Audio.VoiceEventHandlers;
using UnityEngine;
using Xunit;

// One class: Dispatcher and GameData are static, so the tests run one at a time.
public class ScriptTests
{
    static void Select(int id) =>
        Dispatcher.Send(EventId.VehicleSelected, new EventInfo_I { int1 = id }, Dispatcher.EventTargetType.Local);

    [Fact]
    public void VehicleStorageBuildsOnServerDataAndShowsOnlyTheSelectedPlaceholderUntilDestroyed()
    {
        GameData.vehicleInfos[7] = new VehicleInfo { PrefabNameHangar = "light" };
        GameData.vehicleInfos[9] = new VehicleInfo { PrefabNameHangar = "heavy" };
        // A storage added before ServerDataReceived is set must build nothing and must leave
        // Instance unset.
        Assert.Empty(new GameObject().AddComponent<VehicleStorage>().hangarVehicles);
        Assert.Null(VehicleStorage.Instance);

        GameData.ServerDataReceived = true;
        GameObject hangar = new GameObject();
        VehicleStorage storage = hangar.AddComponent<VehicleStorage>();
        HangarVehicle light = storage.hangarVehicles[7], heavy = storage.hangarVehicles[9];
        Assert.Same(storage, VehicleStorage.Instance);
        Assert.Same(hangar.transform, heavy.transform.parent);
        Assert.Equal("heavy", heavy.name);
        // Placeholders start hidden, and selecting 9 is expected to activate only the heavy one.
        Assert.False(light.gameObject.activeSelf || heavy.gameObject.activeSelf);
        Select(9);
        Assert.True(heavy.gameObject.activeSelf && !light.gameObject.activeSelf);
        Object.Destroy(hangar);
        // Once destroyed, the storage must ignore selections: selecting 7 leaves heavy shown and
        // light hidden.
        Select(7);
        Assert.Null(VehicleStorage.Instance);
        Assert.True(heavy.gameObject.activeSelf && !light.gameObject.activeSelf);
    }

    [Fact]
    public void SetCrashBuildGivesEachChildItsCrashableAndTriggerOnlyWhenSet()
    {
        GameObject building = new GameObject();
        for (int i = 1; i <= 2; i++)
        {
            GameObject part = new GameObject();
            part.transform.parent = building.transform;
            part.AddComponent<MeshRenderer>().bounds = new Bounds { size = new Vector3(i, 2, 3) };
        }
        setCrashBuild crashBuild = building.AddComponent<setCrashBuild>();
        crashBuild.crashMaterialSet = new Material();
        // A one-element array is enough, because only the array reference being handed on is
        // checked.
        crashBuild.particlePrefabsSet = new GameObject[1];
        building.SendMessage("Update");
        // Without SetCrash, Update must add no crashable to any part.
        foreach (Transform part in building.transform) Assert.Null(part.GetComponent<CrashableObjectBase>());

        crashBuild.SetCrash = true;
        building.SendMessage("Update");
        // Update is sent twice, so the count of two children checked below (the trigger and the
        // effect point) shows that a repeated Update adds nothing more.
        building.SendMessage("Update");
        float width = 1;
        foreach (Transform part in building.transform)
        {
            CrashableMaterialReplace crashable = part.GetComponent<CrashableMaterialReplace>();
            Assert.Same(crashBuild.crashMaterialSet, crashable.crashMaterial);
            Assert.Same(crashBuild.particlePrefabsSet, crashable.particlePrefabs);
            Assert.Same(part, crashable.effectPoint.parent);
            Transform trigger = null;
            int count = 0;
            // trigger takes the first child, which the test expects to be the collider, ahead of
            // the effect point.
            foreach (Transform child in part) { trigger ??= child; count++; }
            Assert.Equal(2, count);
            // width++ steps through 1 and then 2, matching each part's renderer bounds, so the
            // trigger sizes are expected to be (1, 2, 3) and then (2, 2, 3).
            Assert.Equal(new Vector3(width++, 2, 3), trigger.GetComponent<BoxCollider>().size);
            Assert.True(trigger.GetComponent<BoxCollider>().isTrigger);
            Assert.Equal(new[] { crashable }, trigger.GetComponent<CrashTriggerCollision>().crashableObjects);
        }
    }

    [Fact]
    public void DamageVoiceCueSendsOncePerTenSecondsUntilStopped()
    {
        ThreadPool.SetMinThreads(8, 8);
        int cues = 0;
        System.Action<EventId, EventInfo> count = (id, info) => cues++;
        Dispatcher.Subscribe(EventId.TankTakeDamageNeedVoice, count, 0);
        DamageTakenVoiceHandler handler = new DamageTakenVoiceHandler(), stopped = new DamageTakenVoiceHandler();
        handler.HandleEvent();
        handler.HandleEvent();
        // Two calls in a row send one cue, because the second falls inside the ten-second window.
        Assert.Equal(1, cues);
        handler.StopHandling();
        handler.HandleEvent();
        Assert.Equal(1, cues);
        handler.StartHandling();
        handler.HandleEvent();
        // A stop followed by a start clears the window, so this call sends although ten seconds
        // have not passed, which makes 2.
        Assert.Equal(2, cues);

        // The window reopens after ten seconds, but not after a stop.
        stopped.HandleEvent();
        stopped.StopHandling();
        // After 12.5 seconds the window has passed: handler sends cue 4 while the stopped handler
        // sends nothing, since its first call above gave cue 3.
        Thread.Sleep(12500);
        handler.HandleEvent();
        stopped.HandleEvent();
        // Unsubscribing keeps this counter from catching cues in later tests, because Dispatcher
        // is static.
        Dispatcher.Unsubscribe(EventId.TankTakeDamageNeedVoice, count);
        Assert.Equal(4, cues);
    }
}
