using System;

namespace PublicRadio
{
    /// <summary>
    /// What a transfer reports to its dialog: how far it is, a message, and whether it has ended.
    /// </summary>
    public class FirmwareUpdateProgressEventArgs : EventArgs
    {
        public int Percentage { get; private set; }
        public string Message { get; private set; }
        public bool Closed { get; private set; }

        public FirmwareUpdateProgressEventArgs(int percentage, string message, bool closed)
        {
            Percentage = percentage;
            Message = message;
            Closed = closed;
        }
    }
}
