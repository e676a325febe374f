using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// Receives messages sent to one endpoint.
/// </summary>
public abstract class MessageListener
{
	protected NetworkEndpoint endpoint;

	protected MessageListener(NetworkEndpoint endpoint)
	{
		this.endpoint = endpoint;
	}
}

/// <summary>
/// Listens on the endpoint's host and port and hands the bytes each connection sends, as one
/// message, to the receiver.
/// </summary>
public class HubMessageListener : MessageListener
{
	private TcpListener listener;
	private IMessageReceiver receiver;

	public HubMessageListener(NetworkEndpoint endpoint) : base(endpoint)
	{
	}

	public void StartListening(IMessageReceiver receiver)
	{
		this.receiver = receiver;
		IPAddress[] addresses = Dns.GetHostAddresses(endpoint.Host);
		listener = new TcpListener(addresses[0], int.Parse(endpoint.Port));
		listener.Start();
		Thread thread = new Thread(new ThreadStart(Listen));
		thread.IsBackground = true;
		thread.Start();
	}

	private void Listen()
	{
		while (true)
		{
			using (TcpClient client = listener.AcceptTcpClient())
			using (NetworkStream stream = client.GetStream())
			{
				MemoryStream message = new MemoryStream();
				byte[] buffer = new byte[4096];
				int read;
				while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					message.Write(buffer, 0, read);
				}
				receiver.AcceptMessage(message.ToArray());
			}
		}
	}
}
