using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Windows.Forms;

namespace PublicRadio
{
    // Delegate definitions
    public delegate void FirmwareUpdateProgressEventHandler(object sender, FirmwareUpdateProgressEventArgs e);
}
