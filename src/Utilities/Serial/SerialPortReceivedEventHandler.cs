 /*
  * Declares a delegate type for handlers that take a sender and a string.
  */
 namespace Utilities.Serial
 {
     /// <summary>
     /// Same parameters as ModemDataReceivedEventHandler, so PacketProcessor.OnDataReceived fits
     /// either delegate.
     /// </summary>
     public delegate void SerialPortReceivedEventHandler(object sender, string code); 
 }
