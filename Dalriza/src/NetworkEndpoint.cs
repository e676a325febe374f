/// <summary>
/// Endpoint named by a host and a port, both kept as strings. Connect returns a new
/// SizeLimitedMessageSender for it, and Listen creates a HubMessageListener, starts it listening
/// with the given receiver, and then returns it. The static helpers build a throwaway endpoint and
/// call Connect or Listen on it in one step.
/// </summary>
public sealed class NetworkEndpoint
	: ConnectionFactory
{
    string host;
    string port;
    public NetworkEndpoint(string aHostName, string aPort)
    {
        this.host = aHostName;
        this.port = aPort;
    }
    public string Host
    {
        get
        {
            return this.host;
        }
    }
    public string Port
    {
        get
        {
            return this.port;
        }
    }
    public override MessageSenderBase Connect()
    {
        return new SizeLimitedMessageSender(this);
    }
    public override MessageListener Listen(IMessageReceiver aCheck)
    {
        HubMessageListener listener;
        (listener = new HubMessageListener(this)).StartListening(aCheck);
        return listener;
    }
    public static MessageSenderBase OpenConnection(string aHost, string aPort)
    {
        return new NetworkEndpoint(aHost, aPort).Connect();
    }
    public static MessageListener StartListener(string aHost, string aPort, IMessageReceiver aCheck)
    {
        return new NetworkEndpoint(aHost, aPort).Listen(aCheck);
    }
}
