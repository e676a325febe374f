/*
 * Abstract base for endpoints that open a sender with Connect or start a listener for a receiver
 * with Listen.
 */
using System.Net.Sockets;

public abstract class ConnectionFactory
{
    public abstract MessageSenderBase Connect();
    public abstract MessageListener Listen(IMessageReceiver receiver);
    protected ConnectionFactory()	{}
}
