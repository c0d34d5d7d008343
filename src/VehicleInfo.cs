/// <summary>
/// Per-vehicle data; the tests expect PrefabNameHangar to become the name of the hangar
/// placeholder.
/// </summary>
public class VehicleInfo
{
    public string PrefabNameHangar;
}
