/// <summary>
/// Sends messages to one endpoint.
/// </summary>
public abstract class MessageSenderBase
{
	protected NetworkEndpoint endpoint;

	protected MessageSenderBase(NetworkEndpoint endpoint)
	{
		this.endpoint = endpoint;
	}
}

/// <summary>
/// The sender NetworkEndpoint.Connect makes.
/// </summary>
public class SizeLimitedMessageSender : MessageSenderBase
{
	public SizeLimitedMessageSender(NetworkEndpoint endpoint) : base(endpoint)
	{
	}
}
