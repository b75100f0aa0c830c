/// <summary>
/// Events sent through EventManager.
/// </summary>
public enum EventType
{
    OnRewarded,
}
