/// <summary>
/// Contract accepting a message as a byte array.
/// </summary>
public interface IMessageReceiver {
    void AcceptMessage(byte[] clientData);
}
