namespace Utilities.Modem
{
    /// <summary>
    /// These are the Modem delegate handler defintions.
    /// </summary>
    public delegate void ModemDataReceivedEventHandler(object sender, string code);
    /// <summary>
    /// Carries error text from the modem layer to its listeners.
    /// </summary>
    public delegate void ModemErrorMessageEventHandler(object sender, string message);
    public delegate void ModemStatusMessageEventHandler(object sender, string message);
}
