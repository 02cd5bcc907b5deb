namespace Utilities.Packet
{
    /// /summary/
    /// delegates to be used to reconstruct the local panel image
    /// /summary/
    public delegate void OnPanelStateReceivedHandlerDelegate(object sender, byte[] data);

    /// /summary/
    /// local event used to be able to re-send various packets
    /// /summary/
    public delegate void OnPacketSendEventHandler(object sender, byte[] data);

}
