/*
 * Drives the real MainForm through Ui helpers. Each test opens a dialog by calling a handler,
 * answers it with an action that fills controls and presses a button, then checks the main form,
 * the static MainForm settings or the settings file. The typing test sends real key events through
 * xdotool, so it needs an X display; the logo test calls OnKeyPress by reflection instead.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Device.Core;
using Gain.Settings;
using IniFiles;
using SG;
using Xunit;

namespace PublicRadio.Tests
{
    /// <summary>The port, password and about dialogs, and typing into the input controls.</summary>
    public class DialogTests
    {
        /// <summary>Sends real X key events to the focused box and lets the window handle them.</summary>
        static string Keys(Form form, Control box, string xdotool)
        {
            // The window must be active and the box focused, or the key events go elsewhere.
            form.Activate();
            box.Focus();
            using (Process keys = Process.Start("xdotool", xdotool))
            {
                // Messages are pumped while xdotool runs so the window takes the keys as they
                // arrive.
                while (!keys.HasExited)
                {
                    Application.DoEvents();
                }
            }
            // About 200 ms more of pumping lets the last queued keys reach the box before its text
            // is read.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return box.Text;
        }

        static Action<Form> ChoosePort(string port, int baudRate, string button)
        {
            return dialog =>
            {
                // Controls are found by their designer names, not by their position.
                ComboBox[] lists = Ui.All(dialog).OfType<ComboBox>().ToArray();
                lists.First(c => c.Name == "cmbPort").SelectedItem = port;
                lists.First(c => c.Name == "cmbBaudRate").SelectedItem = baudRate;
                Ui.Press(button)(dialog);
            };
        }

        static Action<Form> EnterPassword(string password, string button)
        {
            return dialog =>
            {
                Ui.All(dialog).OfType<SGTextBox>().Single().Text = password;
                Ui.Press(button)(dialog);
            };
        }

        [Fact]
        public void PortChoiceIsShownAndKeptForTheNextStartAndCancelKeepsTheOld()
        {
            using (Radio radio = new Radio(DeviceInfo.ModelName))
            {
                using (MainForm form = Ui.Start())
                {
                    // Only the port dialog may open, and the status bar must then show the chosen
                    // port.
                    Assert.Equal(new[] { "ComForm" }, Ui.Do(form, "tsmiPort_Click", ChoosePort(radio.Port, 57600, "确定")));
                    Assert.Contains(radio.Port, Ui.Get<ToolStripStatusLabel>(form, "slblPort").Text);
                }
                // Cleared so the new form can only get the port back from the saved settings.
                MainForm.CurCom = "";
                using (MainForm restarted = new MainForm())
                {
                    restarted.Show();
                    Assert.Equal(radio.Port, MainForm.CurCom);
                    Assert.Equal(57600, MainForm.CurCbr);
                    // Cancel with 9600 must leave both the static value and the saved one at
                    // 57600.
                    Ui.Do(restarted, "tsmiPort_Click", ChoosePort(radio.Port, 9600, "取消"));
                    Assert.Equal(57600, MainForm.CurCbr);
                    Assert.Equal(57600, SerialConfig.ReadInt("Setup", "LastBaudRate", 0));
                }
            }
        }

        [Fact]
        public void OnlyTheRightPasswordShowsTheGainControls()
        {
            // Ctrl+Alt+F11 on the main window asks for the password.
            KeyEventArgs unlock = new KeyEventArgs(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F11);
            // Cancel with the right password and OK with a wrong one must both leave the gain
            // controls hidden.
            foreach (Action<Form> answer in new[] { EnterPassword("XHJB1234", "取消"), EnterPassword("XHJB1235", "确定") })
            {
                using (MainForm form = Ui.Start())
                {
                    Assert.Equal(new[] { "PasswordForm" }, Ui.Do(form, "MainForm_KeyDown", unlock, answer));
                    Assert.False(Ui.Get<NumericInput>(form, "nudSpkGain").Visible);
                    Assert.False(Ui.Get<ToolStripMenuItem>(form, "tsmiWriteGain").Available);
                }
            }
            using (MainForm form = Ui.Start())
            {
                Ui.Do(form, "MainForm_KeyDown", unlock, EnterPassword("XHJB1234", "确定"));
                NumericInput speaker = Ui.Get<NumericInput>(form, "nudSpkGain");
                NumericInput microphone = Ui.Get<NumericInput>(form, "nudMicGain");
                Assert.True(speaker.Visible);
                Assert.True(microphone.Visible);
                Assert.True(Ui.Get<ToolStripMenuItem>(form, "tsmiWriteGain").Available);
                Assert.Equal(new[] { -127.5M, 0M, 0.5M }, new[] { speaker.Minimum, speaker.Maximum, speaker.Increment });
                Assert.Equal(new[] { -12M, 35.25M, 0.75M }, new[] { microphone.Minimum, microphone.Maximum, microphone.Increment });
            }
        }

        [Fact]
        public void AboutOpensAndCloses()
        {
            using (MainForm form = Ui.Start())
            {
                Assert.Equal(new[] { "AboutForm" }, Ui.Do(form, "tsmiAbout_Click", Ui.Press("确定")));
                // Pressing OK must close the dialog, so none is left in OpenForms.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is SG.About.AboutForm);
            }
        }

        [Fact]
        public void BoxesTakeOnlyTheirCharactersAndBytesAndBackspaceWorks()
        {
            using (MainForm form = Ui.Start())
            {
                SGTextBox ip = Ui.Get<SGTextBox>(form, "txtIp");
                ip.Text = "";
                // The IP box drops letters, so '1a2.3b' leaves '12.3'; backspace then removes the
                // last character.
                Assert.Equal("12.3", Keys(form, ip, "type --delay 20 '1a2.3b'"));
                Assert.Equal("12.", Keys(form, ip, "key BackSpace"));

                SGTextBox number = Ui.Get<SGTextBox>(form, "txtAccountNumber");
                number.Text = "";
                // The account number box stops at the fifteenth character: seventeen are typed and
                // fifteen kept.
                Assert.Equal("abcdefghijklmno", Keys(form, number, "type --delay 20 'abcdefghijklmnopq'"));
                Assert.Equal("abcdefghijklmn", Keys(form, number, "key BackSpace"));
            }
        }

        [Fact]
        public void TheLogoTakesEightChineseCharactersOrSixteenLetters()
        {
            using (MainForm form = Ui.Start())
            {
                SGTextBox logo = Ui.Get<SGTextBox>(form, "txtLogo");
                // OnKeyPress is protected, so it is called by reflection; a key counts as accepted
                // when Handled stays false.
                MethodInfo onKeyPress = typeof(SGTextBox).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
                Func<string, char, bool> accepts = (text, key) =>
                {
                    logo.Text = text;
                    // With the caret at the end, the key is an append, so the length check sees
                    // the text plus the key.
                    logo.SelectionStart = text.Length;
                    KeyPressEventArgs e = new KeyPressEventArgs(key);
                    onKeyPress.Invoke(logo, new object[] { e });
                    return !e.Handled;
                };
                // Seven Chinese characters plus one pass and eight plus one fail, just as fifteen
                // letters plus one pass and sixteen plus one fail. This fits a 16-byte limit at
                // two bytes per Chinese character.
                Assert.True(accepts("中文中文中文中", '文'));
                Assert.False(accepts("中文中文中文中文", '中'));
                Assert.True(accepts("abcdefghijklmno", 'p'));
                Assert.False(accepts("abcdefghijklmnop", 'q'));
                // Backspace is a control character, so it passes even when the box is full.
                Assert.True(accepts("中文中文中文中文", '\b'));
            }
        }
    }
}
