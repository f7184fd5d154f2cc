/// <summary>
/// The answer of a game-server request: whether it went through, and the server's text or the error.
/// </summary>
public class RequestResult
{
    public bool request_state;
    public string request_data;

    public RequestResult(bool state, string data)
    {
        request_state = state;
        request_data = data;
    }
}
