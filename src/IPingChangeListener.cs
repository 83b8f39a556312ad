/// <summary>
/// Callback that receives a new ping value whenever it changes.
/// </summary>
public interface IPingChangeListener
{
    void OnPingChange(int ping);
}
