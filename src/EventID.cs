/// <summary>
/// The ids events are posted and listened for under.
/// </summary>
public enum EventID
{
    None = 0,
}
