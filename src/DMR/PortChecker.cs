using System;
using System.IO.Ports;

namespace DMR
{
    ///<summary>Finds the port that a radio of the current model answers on</summary>
    public class PortChecker
    {
        public bool CheckPort(string port, int baudRate)
        {
            try
            {
                using (SerialPort serialPort = CommPrgForm.OpenPort(port, baudRate))
                {
                    return CommPrgForm.Identify(serialPort);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
