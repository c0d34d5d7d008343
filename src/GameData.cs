using System.Collections.Generic;

// The store that the server's data fills.
public static class GameData
{
    public static bool ServerDataReceived;

    public static Dictionary<int, VehicleInfo> vehicleInfos = new Dictionary<int, VehicleInfo>();
}
