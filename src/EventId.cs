/// <summary>
/// Identifies the events sent through Dispatcher: a vehicle selection and a damage voice cue.
/// </summary>
public enum EventId
{
    VehicleSelected,
    TankTakeDamageNeedVoice
}
