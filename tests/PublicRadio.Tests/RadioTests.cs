using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Device.Core;
using DMR;
using IniFiles;
using SG;
using Xunit;

namespace PublicRadio.Tests
{
    /// <summary>Reading and writing the radio stand-in through CommPrgForm.</summary>
    public class RadioTests
    {
        /// <summary>
        /// The image of a newly set radio; the last test expects the special radio to receive its
        /// account bytes.
        /// </summary>
        static readonly byte[] Template = File.ReadAllBytes(Path.Combine(Ui.Dir, "NewRadioSetter.msb"));

        /// <summary>
        /// Returns the bytes from start up to but not including end; for example Range(d, 2, 5) is
        /// d[2], d[3], d[4].
        /// </summary>
        static byte[] Range(byte[] data, int start, int end)
        {
            return data.Skip(start).Take(end - start).ToArray();
        }

        /// <summary>A picture whose left half is one colour and right half another.</summary>
        static string Picture()
        {
            string path = Ui.TempFile(".bmp");
            using (Bitmap bitmap = new Bitmap(DeviceInfo.IntroScreenWidth, DeviceInfo.IntroScreenHeight))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // With three arguments Color.FromArgb takes red, green and blue, so the background
                // is R 0xFF, G 0x80, B 0x40.
                g.Clear(Color.FromArgb(255, 0x80, 0x40));
                // The blue rectangle starts at width / 2 and is width / 2 wide, so with an even
                // width it reaches the last column.
                g.FillRectangle(Brushes.Blue, DeviceInfo.IntroScreenWidth / 2, 0, DeviceInfo.IntroScreenWidth / 2, DeviceInfo.IntroScreenHeight);
                bitmap.Save(path, ImageFormat.Bmp);
            }
            // The caller deletes the file when its test ends.
            return path;
        }

        /// <summary>
        /// Checks the picture as stored from byte 8192: two bytes a pixel, row after row, so one
        /// row takes width * 2 bytes.
        /// </summary>
        static void AssertPicture(byte[] memory)
        {
            int width = DeviceInfo.IntroScreenWidth * 2;
            // RGB565, high byte first: 0xFF,0x80,0x40 is 0xFC08 and blue is 0x001F.
            Assert.Equal(new byte[] { 0xFC, 0x08 }, Range(memory, 8192, 8194));
            // The last pixel of the first row is blue.
            Assert.Equal(new byte[] { 0x00, 0x1F }, Range(memory, 8192 + width - 2, 8192 + width));
            // The first pixel of the second row follows directly and is orange again, so rows are
            // stored with no gap.
            Assert.Equal(new byte[] { 0xFC, 0x08 }, Range(memory, 8192 + width, 8192 + width + 2));
            // The last pixel of the whole picture ends exactly at 8192 plus the picture's data
            // size.
            Assert.Equal(new byte[] { 0x00, 0x1F }, Range(memory, 8192 + DeviceInfo.GetIntroScreenDataSize() - 2, 8192 + DeviceInfo.GetIntroScreenDataSize()));
        }

        [Fact]
        public void ReadShowsTheRadiosValues()
        {
            // Values go into the records and are packed into an image; the records are then reset
            // from the template, so anything the form shows afterwards can only come from the
            // radio.
            using (MainForm form = Ui.Start())
            {
                MainForm.basic.Tot = 4;
                MainForm.account.IP = "127.0.0.5";
                MainForm.account.Number = "1001";
                MainForm.password.Pwd = "abc";
                MainForm.password.PwdSwitch = true;
                MainForm.gain.SpkGain = -27.5M;
                MainForm.msg.MsgBody[0].Content = "收到";
                MainForm.msg.MsgIndex[0] = 5;
                byte[] memory = MainForm.DataToByte();
                MainForm.ByteToData(Template);
                using (Radio radio = new Radio(DeviceInfo.ModelName, memory))
                {
                    MainForm.CurCom = radio.Port;
                    // An empty list means the read finished without opening any dialog.
                    Assert.Empty(Ui.Do(form, "tsmiRead_Click"));
                }
                // Tot 4 shows as index 4 of the combo box.
                Assert.Equal(4, Ui.Get<ComboBox>(form, "cmbTot").SelectedIndex);
                Assert.Equal("127.0.0.5", Ui.Get<SGTextBox>(form, "txtIp").Text);
                Assert.Equal("1001", Ui.Get<SGTextBox>(form, "txtAccountNumber").Text);
                Assert.Equal("abc", Ui.Get<SGTextBox>(form, "txtPrgPwd").Text);
                Assert.True(Ui.Get<CheckBox>(form, "chkPrgPwdSwitch").Checked);
                Assert.Equal(-27.5M, Ui.Get<NumericUpDown>(form, "nudSpkGain").Value);
                Assert.Equal("收到", Ui.Get<DataGridView>(form, "dgvMsg")[0, 0].Value);
            }
        }

        [Fact]
        public void WriteSendsTheScreenToItsAddressesAndThePictureWhenAsked()
        {
            // The picture is made up front so the second write in this test can send it.
            string picture = Picture();
            using (MainForm form = Ui.Start())
            using (Radio radio = new Radio(DeviceInfo.ModelName))
            {
                // This radio starts with no memory file; the write creates it.
                MainForm.CurCom = radio.Port;
                Ui.Get<SGTextBox>(form, "txtIp").Text = "127.0.0.6";
                Ui.Get<ComboBox>(form, "cmbTot").SelectedIndex = 2;
                Ui.Get<SGTextBox>(form, "txtPrgPwd").Text = "pw";
                Assert.Empty(Ui.Do(form, "tsmiWrite_Click"));
                // DataToByte after the write holds what the form collected from its controls, so
                // it is the expected image.
                byte[] memory = radio.Memory;
                byte[] image = MainForm.DataToByte();
                // cmbTot index 2 is stored as 2 in the third byte of the basic record.
                Assert.Equal(2, memory[MainForm.ADDR_BASIC + 2]);
                Assert.Equal(Range(image, MainForm.ADDR_BASIC, 519), Range(memory, MainForm.ADDR_BASIC, 519));
                // Each end is exclusive, so byte 519 between the two basic ranges stays as it was.
                Assert.Equal(0xFF, memory[519]);
                Assert.Equal(Range(image, 520, MainForm.ADDR_BASIC + MainForm.SPACE_BASIC), Range(memory, 520, MainForm.ADDR_BASIC + MainForm.SPACE_BASIC));
                Assert.Equal(Range(image, MainForm.ADDR_ACCOUNT, MainForm.ADDR_ACCOUNT + MainForm.SPACE_ACCOUNT), Range(memory, MainForm.ADDR_ACCOUNT, MainForm.ADDR_ACCOUNT + MainForm.SPACE_ACCOUNT));
                Assert.Equal(Range(image, MainForm.ADDR_PROGRAM_PASSWORD, 0x100), Range(memory, MainForm.ADDR_PROGRAM_PASSWORD, 0x100));
                Assert.Equal(Range(image, MainForm.ADDR_MSG, MainForm.ADDR_MSG + MainForm.SPACE_MSG), Range(memory, MainForm.ADDR_MSG, MainForm.ADDR_MSG + MainForm.SPACE_MSG));
                // A plain write leaves the gain bytes and the first picture byte at 0xFF.
                Assert.Equal(new byte[] { 0xFF, 0xFF }, Range(memory, MainForm.ADDR_GAIN, MainForm.ADDR_GAIN + 2));
                Assert.Equal(0xFF, memory[8192]);

                // With both settings made, the same write also sends the picture.
                RadioHelper.SetWriteIntroScreen(true);
                RadioHelper.SetIntroScreenPath(picture);
                Assert.Empty(Ui.Do(form, "tsmiWrite_Click"));
                AssertPicture(radio.Memory);
            }
            File.Delete(picture);
        }

        [Fact]
        public void WriteGainSendsBothGainsToTheirAddress()
        {
            using (MainForm form = Ui.Start())
            using (Radio radio = new Radio(DeviceInfo.ModelName))
            {
                MainForm.CurCom = radio.Port;
                Ui.Get<NumericUpDown>(form, "nudSpkGain").Value = -27.5M;
                Ui.Get<NumericUpDown>(form, "nudMicGain").Value = 0M;
                // A -27.5 dB speaker gain and a 0 dB microphone gain give the bytes 200 and 16,
                // the same mapping RulesTests checks.
                Assert.Empty(Ui.Do(form, "tsmiWriteGain_Click"));
                Assert.Equal(new byte[] { 200, 16 }, Range(radio.Memory, MainForm.ADDR_GAIN, MainForm.ADDR_GAIN + 2));
                // The gain job writes only its two bytes; the basic record stays 0xFF.
                Assert.Equal(0xFF, radio.Memory[MainForm.ADDR_BASIC]);
            }
        }

        [Fact]
        public void IntroScreenWritesTheBrowsedPictureOrSaysThereIsNone()
        {
            string picture = Picture();
            using (MainForm form = Ui.Start())
            using (Radio radio = new Radio(DeviceInfo.ModelName))
            {
                MainForm.CurCom = radio.Port;
                using (IntroScreenForm intro = new IntroScreenForm())
                {
                    intro.Show();
                    // With no picture chosen, writing shows one message box, answered with OK, and
                    // nothing reaches the radio, so its memory file does not exist.
                    Assert.Equal(new[] { "MessageBoxForm" }, Ui.Do(intro, "btnWrite_Click", Ui.Press("OK")));
                    Assert.Null(radio.Memory);

                    // The file dialog is answered with the temp picture's path.
                    Ui.Do(intro, "btnBrowse_Click", Ui.FileName(picture));
                    Assert.Empty(Ui.Do(intro, "btnWrite_Click"));
                }
                AssertPicture(radio.Memory);
                Assert.Equal(0xFF, radio.Memory[MainForm.ADDR_BASIC]);
            }
            File.Delete(picture);
        }

        [Fact]
        public void FailuresAreReportedAndLeaveTheScreenAlone()
        {
            // other answers with a different model; silent is stopped below, so it never answers;
            // the last two ports are empty or never given out, as Radio numbers its ports from 80.
            using (MainForm form = Ui.Start())
            using (Radio other = new Radio("OTHER01", MainForm.DataToByte()))
            using (Radio silent = new Radio(DeviceInfo.ModelName))
            {
                MainForm.account.IP = "127.0.0.7";
                silent.Signal("STOP");
                foreach (string port in new[] { other.Port, silent.Port, "", "/dev/ttyUSB79" })
                {
                    MainForm.CurCom = port;
                    // Each failure gives exactly one message box and leaves the account record as
                    // it was.
                    Assert.Equal(new[] { "MessageBoxForm" }, Ui.Do(form, "tsmiRead_Click", Ui.Press("OK")));
                    Assert.Equal("127.0.0.7", MainForm.account.IP);
                }
                // The IP box keeps what it showed after start, because no failed read filled the
                // controls.
                Assert.Equal("0.0.0.0", Ui.Get<SGTextBox>(form, "txtIp").Text);

                // CheckPort refuses a wrong model and a port that does not exist, and accepts a
                // radio of the right model at 115200.
                PortChecker checker = new PortChecker();
                Assert.False(checker.CheckPort(other.Port, 115200));
                Assert.False(checker.CheckPort("/dev/ttyUSB79", 115200));
            }
            using (Radio radio = new Radio(DeviceInfo.ModelName))
            {
                Assert.True(new PortChecker().CheckPort(radio.Port, 115200));
            }
        }

        [Fact]
        public void StartedWithPublicradioTheProgramWritesToTheSpecialRadio()
        {
            // SPEC0001 is the model that the /publicradio start writes to.
            using (Radio radio = new Radio("SPEC0001"))
            {
                // A fresh settings file names this radio's port as the last one used, so the
                // started program opens it.
                File.Delete(SerialConfig.IniPath.Replace('\\', '/'));
                SerialConfig.WriteString("Setup", "LastComPort", radio.Port);
                ProcessStartInfo info = new ProcessStartInfo("mono", "PublicRadio.exe /publicradio");
                info.WorkingDirectory = Ui.Dir;
                info.UseShellExecute = false;
                using (Process program = Process.Start(info))
                {
                    try
                    {
                        // Ctrl+W again until the window is up and the write has landed.
                        for (int i = 0; i < 300 && radio.Memory == null; i++)
                        {
                            // Up to 300 waits of 100 ms, about 30 seconds, with Ctrl+W sent on
                            // every 20th wait, about every two seconds.
                            if (i % 20 == 0)
                            {
                                Process.Start("xdotool", "key ctrl+w").WaitForExit();
                            }
                            Thread.Sleep(100);
                        }
                    }
                    finally
                    {
                        // The program is killed even if sending keys throws, so no window stays
                        // open for later tests.
                        program.Kill();
                    }
                }
                Assert.NotNull(radio.Memory);
                // The special write sends the template's account bytes, not values taken from the
                // form.
                Assert.Equal(Range(Template, MainForm.ADDR_ACCOUNT, MainForm.ADDR_ACCOUNT + MainForm.SPACE_ACCOUNT),
                    Range(radio.Memory, MainForm.ADDR_ACCOUNT, MainForm.ADDR_ACCOUNT + MainForm.SPACE_ACCOUNT));
            }
        }
    }
}
