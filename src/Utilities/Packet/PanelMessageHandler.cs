using System;

namespace Utilities.Packet
{
    /// <summary>
    /// Raised for every protocol state change. Some messages also carry a percentage in the
    /// arguments.
    /// </summary>
    public delegate void PanelMessageHandler(object sender, PacketMessageArgs e);

    public enum PanelMessage : int
    {
        NoMessage = 0,              // inherits EventArgs - no message associated with this packet
        PacketProcessorReset = 1,	// inherits EventArgs - no message associated with packet
        PanelStatusReceived = 2,	// inherits EventArgs - no message assocated with packet
        PanelStatusLoaded = 3,
        PanelRecallLoaded = 4,
        PanelTimeDateReceived = 5,	// inherits EventArgs - panel time and date are returned with this packet
        PanelConfigurationLoaded = 6, // inherits EventArgs
        /// <summary>
        /// The percentage comes from localPanel.percentDownloaded. The final block sends
        /// PanelConfigurationLoaded instead.
        /// </summary>
        PanelConfigurationLoading = 7, // returns the percentage of the panel downloaded so far - PacketMessageArgs
        PanelEventsLoaded = 8,		// inherits EventArgs
        /// <summary>
        /// This is raised for each event-log block before the last. The last block sends
        /// PanelEventsLoaded.
        /// </summary>
        PanelEventsLoading = 9,       // returns the percentage of the event log downloaded so far
        PanelOutputChangedState = 10
    }

}
