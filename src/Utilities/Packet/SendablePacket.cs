namespace Utilities.Packet
{
    /// <summary>
    /// delegates to be used to reconstruct the local panel image
    /// </summary>
    public delegate void OnPanelStateReceivedHandlerDelegate(object sender, byte[] data);

    /// <summary>
    /// local event used to be able to re-send various packets
    /// </summary>
    public delegate void OnPacketSendEventHandler(object sender, byte[] data);

    /// <summary>
    /// One queued frame: the bytes as they go on the line, the reply type it waits for (0 any)
    /// and how many times it has been sent.
    /// </summary>
    internal class SendablePacket
    {
        public byte[] Packet { get; private set; }
        public byte ExpectedReply { get; set; }
        public int Attempts { get; set; }

        /// <summary>
        /// Keeps the first packet[2] bytes: QueuePacket has raised [2] to cover the LRC.
        /// </summary>
        public SendablePacket(byte[] packet, byte expectedReply)
        {
            Packet = new byte[packet[2]];
            System.Array.Copy(packet, Packet, Packet.Length);
            ExpectedReply = expectedReply;
        }
    }

}
