public class EventInfo
{
}

public class EventInfo_I : EventInfo
{
    public int int1;
}

// The info of an event that carries nothing.
public class EventInfo_SimpleEvent : EventInfo
{
}
