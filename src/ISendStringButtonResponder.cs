/// <summary>
/// Receiver for the text string that a send button passes on.
/// </summary>
public interface ISendStringButtonResponder
{
    void SendString(string content);
}
