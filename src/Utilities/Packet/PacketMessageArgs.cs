using System;

namespace Utilities.Packet
{
    /// <summary>
    /// Arguments of OnPanelMessage: the message and, for the loading messages, the percentage
    /// downloaded so far.
    /// </summary>
    public class PacketMessageArgs : EventArgs
    {
        public PanelMessage Message { get; private set; }
        public int PercentComplete { get; private set; }

        public PacketMessageArgs(PanelMessage message) : this(message, 0)
        {
        }

        public PacketMessageArgs(PanelMessage message, int percentComplete)
        {
            Message = message;
            PercentComplete = percentComplete;
        }
    }
}
