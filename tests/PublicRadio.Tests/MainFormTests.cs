/*
 * Checks the main window's file and screen jobs against the bytes it saves and the static MainForm
 * data. A template file beside the tests serves as the known starting content. Dialogs are
 * answered through Ui helpers, and the count or names of the forms that open show which path a
 * handler took.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ComboBoxes;
using Device.Core;
using IniFiles;
using SG;
using Xunit;

namespace PublicRadio.Tests
{
    /// <summary>The main window's jobs: start, save, open, new, clear and the colour screen.</summary>
    public class MainFormTests
    {
        /// <summary>
        /// Read once for the class; the open test loads it to wipe the screen data.
        /// </summary>
        static readonly byte[] Template = File.ReadAllBytes(Path.Combine(Ui.Dir, "NewRadioSetter.msb"));

        [Fact]
        public void StartFillsEveryListAndShowsTheTemplateAndTheSettingsTitle()
        {
            using (MainForm form = Ui.Start())
            {
                // The item count each list must get at start.
                Assert.Equal(10, Ui.Get<ComboBox>(form, "cmbTot").Items.Count);
                Assert.Equal(3, Ui.Get<ComboBox>(form, "cmbBacklightMode").Items.Count);
                Assert.Equal(4, Ui.Get<ComboBox>(form, "cmbRadioTone").Items.Count);
                Assert.Equal(3, Ui.Get<ListItemSink>(form, "cmbPocPlatform").Items.Count);
                Assert.Equal("0.0.0.0", Ui.Get<SGTextBox>(form, "txtIp").Text);
                Assert.Equal(-127.5M, Ui.Get<NumericUpDown>(form, "nudSpkGain").Value);
                Assert.Equal(0, Ui.Get<ComboBox>(form, "cmbTot").SelectedIndex);
                Assert.Equal("公网对讲机", form.Text);
            }
            // These values persist in the settings file, so a form created afterwards must show
            // them in its title and status bar.
            SerialConfig.WriteString("Setup", "Title", "Radio A");
            SerialConfig.WriteString("About", "Company", "Maker B");
            MainForm titled = new MainForm();
            titled.Show();
            Assert.Equal("Radio A", titled.Text);
            Assert.Contains("Maker B", Ui.Get<ToolStripStatusLabel>(titled, "slblComapny").Text);
            titled.Dispose();
        }

        [Fact]
        public void SaveWritesTheScreenAndCancelChangesNothing()
        {
            string path = Ui.TempFile(".msb");
            using (MainForm form = Ui.Start())
            {
                Ui.Get<SGTextBox>(form, "txtIp").Text = "127.0.0.1";
                Ui.Get<ComboBox>(form, "cmbTot").SelectedIndex = 3;
                // A save opens the file dialog and then a message box.
                Assert.Equal(new[] { "DialogForm", "MessageBoxForm" }, Ui.Do(form, "tsmiSave_Click", Ui.FileName(path), Ui.Press("OK")));
                byte[] saved = File.ReadAllBytes(path);
                // The file is 131072 bytes whatever the screen holds.
                Assert.Equal(131072, saved.Length);
                // The IP is stored as ASCII text ended by ';' at ADDR_ACCOUNT, and the timeout
                // index at ADDR_BASIC + 2.
                Assert.Equal("127.0.0.1;", Encoding.ASCII.GetString(saved, MainForm.ADDR_ACCOUNT, 10));
                Assert.Equal(3, saved[MainForm.ADDR_BASIC + 2]);

                Ui.Get<SGTextBox>(form, "txtIp").Text = "127.0.0.2";
                // Cancelling shows only the file dialog; neither the file nor MainForm.account
                // takes the new IP.
                Assert.Single(Ui.Do(form, "tsmiSave_Click", Ui.Press("Cancel")));
                Assert.Equal(saved, File.ReadAllBytes(path));
                Assert.Equal("127.0.0.1", MainForm.account.IP);
            }
            File.Delete(path);
        }

        [Fact]
        public void OpenShowsASavedFileAndReportsAShortOne()
        {
            string path = Ui.TempFile(".msb");
            string shortPath = Ui.TempFile(".msb");
            using (MainForm form = Ui.Start())
            {
                MainForm.account.IP = "127.0.0.9";
                MainForm.msg.MsgBody[0].Content = "你好";
                MainForm.msg.MsgIndex[0] = 5;
                // The file is written straight from the static data, then the template is loaded,
                // so only opening the file can bring the values back.
                File.WriteAllBytes(path, MainForm.DataToByte());
                MainForm.ByteToData(Template);

                Ui.Do(form, "tsmiOpen_Click", Ui.FileName(path), Ui.Press("OK"));
                Assert.Equal("127.0.0.9", Ui.Get<SGTextBox>(form, "txtIp").Text);
                DataGridView messages = Ui.Get<DataGridView>(form, "dgvMsg");
                Assert.Equal(1, messages.RowCount);
                Assert.Equal("你好", messages[0, 0].Value);

                File.WriteAllBytes(shortPath, new byte[100]);
                // A 100-byte file gets the file dialog plus an error message, and the form and its
                // data stay as they were.
                Assert.Equal(2, Ui.Do(form, "tsmiOpen_Click", Ui.FileName(shortPath), Ui.Press("OK")).Count);
                Assert.False(form.IsDisposed);
                Assert.Equal("127.0.0.9", MainForm.account.IP);
            }
            File.Delete(path);
            File.Delete(shortPath);
        }

        [Fact]
        public void NewShowsTheTemplateAgainOnlyAfterOk()
        {
            using (MainForm form = Ui.Start())
            {
                MainForm.account.IP = "127.0.0.3";
                // Cancel at the confirmation leaves the data alone; OK reloads the template and
                // forgets the file name.
                Ui.Do(form, "tsmiNew_Click", Ui.Press("Cancel"));
                Assert.Equal("127.0.0.3", MainForm.account.IP);
                Ui.Do(form, "tsmiNew_Click", Ui.Press("OK"));
                Assert.Equal("0.0.0.0", Ui.Get<SGTextBox>(form, "txtIp").Text);
                Assert.Equal("", MainForm.CurFileName);
            }
        }

        [Fact]
        public void ClearEmptiesTheMessagesAndAnEmptyIpBecomesZeros()
        {
            string path = Ui.TempFile(".msb");
            using (MainForm form = Ui.Start())
            {
                DataGridView messages = Ui.Get<DataGridView>(form, "dgvMsg");
                messages.Rows.Add("内容", "user", false, "");
                Ui.Do(form, "btnClearAll_Click");
                Assert.Equal(0, messages.RowCount);
                Ui.Do(form, "tsmiSave_Click", Ui.FileName(path), Ui.Press("OK"));
                // After clearing, the saved message area of Msg.CNT_MSG bytes at ADDR_MSG must be
                // all zero.
                Assert.All(File.ReadAllBytes(path).Skip(MainForm.ADDR_MSG).Take(Msg.CNT_MSG), b => Assert.Equal(0, b));

                SGTextBox ip = Ui.Get<SGTextBox>(form, "txtIp");
                ip.Text = "";
                // Leaving an empty IP box fills in zeros.
                Ui.Do(form, "txtIp_Leave");
                Assert.Equal("0.0.0.0", ip.Text);
            }
            File.Delete(path);
        }

        [Fact]
        public void ColorScreenSettingGivesSevenBacklightChoices()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The exe's config file is edited so the form reads ColorScreen when it starts.
            config.AppSettings.Settings["ColorScreen"].Value = "true";
            config.Save();
            try
            {
                using (MainForm form = Ui.Start())
                {
                    Assert.Equal(Basic.SZ_BACKLIGHT_MODE_COLOR_SCREEN, Ui.Get<ComboBox>(form, "cmbBacklightMode").Items.Cast<string>());
                }
            }
            finally
            {
                // Both the file and the static RadioHelper.ColorScreen are reset, so later tests
                // start with ColorScreen off.
                config.AppSettings.Settings["ColorScreen"].Value = "false";
                config.Save();
                RadioHelper.ColorScreen = false;
            }
        }
    }
}
