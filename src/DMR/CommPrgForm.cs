/*
 * Moves the radio's memory over a serial port in 128-byte blocks for each START_ADDR/END_ADDR
 * range. A read fills a 0xFF image; a write sends MainForm's data or a converted opening picture.
 * The caller sets IsRead, OnlyIntroScreen and the ranges before showing the form, and the Shown
 * handler then starts Communicate on a worker thread. Communicate checks the model with Identify,
 * sends each block with Send and then Receive or CheckAck, and ends with CMD_END. It posts every
 * progress step and one final report to OnProgress on the UI thread, which closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

using PublicRadio;
using Device.Core;
using ArrayExtensions;

namespace DMR
{
    ///<summary>通信画面: reads or writes the radio's ranges over MainForm.CurCom and shows the progress</summary>
    public class CommPrgForm : Form
    {
        #region 通信コマンド
        // 'I' gives the 8-byte model id; 'R' + 3-byte address + length gives that many bytes;
        // 'W' + address + length + data and 'E' give ACK.
        private const byte CMD_ID = (byte)'I';
        private const byte CMD_READ = (byte)'R';
        private const byte CMD_WRITE = (byte)'W';
        private const byte CMD_END = (byte)'E';
        private const byte ACK = 0x06;
        private const int LEN_MODEL = 8;
        /// <summary>
        /// One block's length must fit the single length byte of the command header.
        /// </summary>
        private const int SIZE_BLOCK = 128;
        /// <summary>
        /// Milliseconds for each serial read and write; a silent radio makes a read throw
        /// TimeoutException.
        /// </summary>
        private const int TIMEOUT = 1000;
        #endregion

        ///<summary>true: read the radio, false: write it</summary>
        public bool IsRead { get; set; }

        ///<summary>Only the opening picture is written</summary>
        public bool OnlyIntroScreen { get; set; }

        ///<summary>Range starts, paired by position with END_ADDR; each end is exclusive</summary>
        public List<int> START_ADDR = new List<int>();
        public List<int> END_ADDR = new List<int>();

        /// <summary>
        /// Set only by Communicate, and only after the last ACK and, on a read, the hand-off of the
        /// image.
        /// </summary>
        public bool IsSucess { get; private set; }

        private Label lblPrompt;
        private ProgressBar prgComm;

        /// <summary>
        /// ControlBox is off so the user can't close the dialog mid-transfer; it closes itself from
        /// OnProgress.
        /// </summary>
        private void InitializeComponent()
        {
            lblPrompt = new System.Windows.Forms.Label();
            prgComm = new System.Windows.Forms.ProgressBar();
            SuspendLayout();

            lblPrompt.Location = new System.Drawing.Point(12, 9);
            lblPrompt.Name = "lblPrompt";
            lblPrompt.Size = new System.Drawing.Size(360, 21);

            prgComm.Location = new System.Drawing.Point(12, 36);
            prgComm.Name = "prgComm";
            prgComm.Size = new System.Drawing.Size(360, 23);

            this.ClientSize = new System.Drawing.Size(384, 72);
            this.Controls.Add(prgComm);
            this.Controls.Add(lblPrompt);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CommPrgForm";
            this.Shown += new System.EventHandler(CommPrgForm_Shown);
            this.ResumeLayout(false);
        }

        public CommPrgForm()
        {
            InitializeComponent();
        }

        private void CommPrgForm_Shown(object sender, EventArgs e)
        {
            this.Text = OnlyIntroScreen ? "开机画面" : (IsRead ? "读参数" : "写参数");
            // The transfer runs off the UI thread so the dialog keeps painting; as a background
            // thread it won't hold the process open.
            Thread thread = new Thread(Communicate);
            thread.IsBackground = true;
            thread.Start();
        }

        private void OnProgress(object sender, FirmwareUpdateProgressEventArgs e)
        {
            // Runs on the UI thread, posted there by BeginInvoke from Communicate.
            prgComm.Value = e.Percentage;
            lblPrompt.Text = e.Message;
            if (e.Closed)
            {
                // A failed transfer shows its message before the dialog closes; a successful one
                // closes silently.
                if (!IsSucess)
                {
                    MessageBox.Show(e.Message);
                }
                Close();
            }
        }

        ///<summary>Runs on its own thread; every outcome ends in one closing report</summary>
        private void Communicate()
        {
            string message = "";
            try
            {
                // Sized to the whole memory so each block lands at its own address; parts never
                // read stay 0xFF.
                byte[] image = new byte[RadioHelper.EEROM_SPACE];
                image.Fill((byte)0xFF);
                // Reads and picture-only writes use the 0xFF image; a settings write takes
                // MainForm's bytes, indexed by absolute address like image.
                byte[] data = IsRead || OnlyIntroScreen ? image : MainForm.DataToByte();
                byte[] picture = null;
                if (!IsRead && START_ADDR.Contains(MainForm.ADDR_INTROSCREEN))
                {
                    // The picture is made before the port is opened, so a missing one leaves the
                    // radio alone.
                    int i = START_ADDR.IndexOf(MainForm.ADDR_INTROSCREEN);
                    picture = IntroScreenToBytes(END_ADDR[i] - START_ADDR[i]);
                }
                // Checked before any port is opened, so the report names the real cause.
                if (string.IsNullOrEmpty(MainForm.CurCom))
                {
                    throw new IOException("未选择端口");
                }
                using (SerialPort port = OpenPort(MainForm.CurCom, MainForm.CurCbr))
                {
                    if (!Identify(port))
                    {
                        throw new IOException("机型不符");
                    }
                    // Summed over all ranges first, so the percentage covers the whole job: with
                    // 1000 bytes in all, the first 128-byte block shows 12%.
                    int total = 0, done = 0;
                    for (int i = 0; i < START_ADDR.Count; i++)
                    {
                        total += END_ADDR[i] - START_ADDR[i];
                    }
                    for (int i = 0; i < START_ADDR.Count; i++)
                    {
                        // picture stays null on a read, so reads never take the picture path.
                        bool isPicture = picture != null && START_ADDR[i] == MainForm.ADDR_INTROSCREEN;
                        byte[] source = isPicture ? picture : data;
                        // The picture buffer begins at its range's start, so subtracting
                        // START_ADDR turns an address into a buffer index; settings data is
                        // indexed by the address itself.
                        int offset = isPicture ? START_ADDR[i] : 0;
                        for (int addr = START_ADDR[i]; addr < END_ADDR[i]; addr += SIZE_BLOCK)
                        {
                            // The last block of a range can be short: 0x100..0x1C0 is 192 bytes,
                            // sent as 128 then 64.
                            int len = Math.Min(SIZE_BLOCK, END_ADDR[i] - addr);
                            if (IsRead)
                            {
                                Send(port, CMD_READ, addr, len, null, 0);
                                // Copied to its absolute address, so every range must lie inside
                                // EEROM_SPACE.
                                Array.Copy(Receive(port, len), 0, image, addr, len);
                            }
                            else
                            {
                                Send(port, CMD_WRITE, addr, len, source, addr - offset);
                                // Each written block needs its ACK before the next one goes out.
                                CheckAck(port);
                            }
                            done += len;
                            BeginInvoke(new FirmwareUpdateProgressEventHandler(OnProgress), this,
                                new FirmwareUpdateProgressEventArgs(done * 100 / total, string.Format("0x{0:X6}", addr), false));
                        }
                    }
                    // The end command follows every range, and its ACK is required too.
                    port.Write(new byte[] { CMD_END }, 0, 1);
                    CheckAck(port);
                }
                if (IsRead)
                {
                    // Reached only when every block arrived and the port is closed, so a failed
                    // read leaves MainForm's data as it was.
                    MainForm.ByteToData(image);
                }
                IsSucess = true;
            }
            catch (TimeoutException)
            {
                // Caught ahead of the general handler so a radio that stops answering gets its own
                // message.
                message = "设备无应答";
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            // Sent on every path; Closed=true makes OnProgress close the form.
            BeginInvoke(new FirmwareUpdateProgressEventHandler(OnProgress), this,
                new FirmwareUpdateProgressEventArgs(IsSucess ? 100 : 0, message, true));
        }

        ///<summary>The picture drawn at the screen's size as RGB565 pixels, high byte first, row by row; the rest of the range is 0xFF</summary>
        private static byte[] IntroScreenToBytes(int size)
        {
            string path = RadioHelper.GetIntroScreenPath();
            // Thrown before the port is opened, so the radio is left untouched.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                throw new IOException("未选择开机画面");
            }
            byte[] buffer = new byte[size];
            // Whatever the pixels don't cover stays 0xFF.
            buffer.Fill((byte)0xFF);
            // The Bitmap constructor scales the picture to the screen's width and height.
            using (Image picture = Image.FromFile(path))
            using (Bitmap bitmap = new Bitmap(picture, DeviceInfo.IntroScreenWidth, DeviceInfo.IntroScreenHeight))
            {
                int i = 0;
                for (int y = 0; y < DeviceInfo.IntroScreenHeight; y++)
                {
                    for (int x = 0; x < DeviceInfo.IntroScreenWidth; x++)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        // 5 bits red, 6 green and 5 blue: white gives 0xFFFF, and pure red gives
                        // 0xF800, written as 0xF8 then 0x00.
                        int pixel = ((c.R >> 3) << 11) | ((c.G >> 2) << 5) | (c.B >> 3);
                        buffer[i++] = (byte)(pixel >> 8);
                        buffer[i++] = (byte)pixel;
                    }
                }
            }
            return buffer;
        }

        internal static SerialPort OpenPort(string name, int baudRate)
        {
            SerialPort port = new SerialPort(name, baudRate);
            port.ReadTimeout = TIMEOUT;
            port.WriteTimeout = TIMEOUT;
            try
            {
                port.Open();
            }
            catch (Exception ex)
            {
                // A port that fails to open is disposed here and rethrown as an IOException naming
                // the port, with the cause inside; a returned port belongs to the caller.
                port.Dispose();
                throw new IOException(string.Format("无法打开端口：{0}", name), ex);
            }
            return port;
        }

        ///<summary>true when the radio's model answer starts with the current model</summary>
        internal static bool Identify(SerialPort port)
        {
            // Without this, stale bytes in the input buffer would be read as part of the model
            // answer.
            port.DiscardInBuffer();
            port.Write(new byte[] { CMD_ID }, 0, 1);
            return Receive(port, LEN_MODEL).StartsWith(RadioHelper.CUR_MODEL);
        }

        private static void Send(SerialPort port, byte command, int addr, int len, byte[] data, int offset)
        {
            // The header is the command, a 24-bit address high byte first, then the length: 'W' at
            // 0x012345 for 128 bytes sends 0x57 0x01 0x23 0x45 0x80.
            port.Write(new byte[] { command, (byte)(addr >> 16), (byte)(addr >> 8), (byte)addr, (byte)len }, 0, 5);
            if (data != null)
            {
                port.Write(data, offset, len);
            }
        }

        private static void CheckAck(SerialPort port)
        {
            // Any byte other than ACK counts as a refusal; no byte at all ends in
            // TimeoutException.
            if (Receive(port, 1)[0] != ACK)
            {
                throw new IOException("设备拒绝写入");
            }
        }

        private static byte[] Receive(SerialPort port, int count)
        {
            byte[] buffer = new byte[count];
            // Read can return fewer bytes than asked, so it loops until count bytes are in; each
            // Read waits up to TIMEOUT.
            for (int n = 0; n < count; )
            {
                n += port.Read(buffer, n, count - n);
            }
            return buffer;
        }
    }
}
