using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Device.Core;
using IniFiles;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PublicRadio.Tests
{
    /// <summary>
    /// Drives the program's windows as a user does: it starts MainForm, calls a menu's handler and
    /// answers each dialog that the handler opens with the next answer, in order.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// The test output directory, which holds the program and the template image.
        /// </summary>
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Root = FindRoot(Dir);

        /// <summary>
        /// Walks up from the output directory to the first folder holding stubs/radio_standin.py;
        /// TrimEnd lets GetDirectoryName step up from a path that ends in '/'.
        /// </summary>
        static string FindRoot(string dir)
        {
            while (!File.Exists(Path.Combine(dir, "stubs", "radio_standin.py")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }

        /// <summary>A fresh start: no settings file, no chosen picture, then MainForm_Load.</summary>
        public static MainForm Start()
        {
            // Backslashes become slashes so the settings path works on the Unix file system the
            // ports live on.
            File.Delete(SerialConfig.IniPath.Replace('\\', '/'));
            RadioHelper.SetIntroScreenPath("");
            RadioHelper.SetWriteIntroScreen(false);
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        public static T Get<T>(object owner, string name)
        {
            // Looks up a private instance field by name, such as txtIp, and casts it to T; a wrong
            // name or type throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Calls the handler; returns the type names of the dialogs that were answered.</summary>
        public static List<string> Do(object owner, string handler, EventArgs args, params Action<Form>[] answers)
        {
            // The timer runs on the UI thread while the handler's modal dialogs pump messages, so
            // it can see and answer them.
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            List<string> seen = new List<string>();
            HashSet<Form> handled = new HashSet<Form>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                {
                    // CommPrgForm is left to run; handled makes sure a dialog is recorded and
                    // answered only once, even if it stays open across ticks.
                    if (dialog.Modal && dialog.Visible && !(dialog is DMR.CommPrgForm) && handled.Add(dialog))
                    {
                        seen.Add(dialog.GetType().Name);
                        // A dialog that no answer was given for is cancelled, so a test never hangs.
                        (queue.Count > 0 ? queue.Dequeue() : d => d.DialogResult = DialogResult.Cancel)(dialog);
                    }
                }
            };
            timer.Start();
            try
            {
                // The handler gets a null sender and the given args, and the call returns only
                // when the handler does.
                owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, args });
            }
            finally
            {
                // Disposing stops the timer so it cannot answer dialogs of a later call.
                timer.Dispose();
            }
            return seen;
        }

        public static List<string> Do(object owner, string handler, params Action<Form>[] answers)
        {
            return Do(owner, handler, EventArgs.Empty, answers);
        }

        /// <summary>
        /// Yields every control below parent, depth first, each before its children.
        /// </summary>
        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        public static Action<Form> Press(string text)
        {
            // Clicks the first button anywhere in the dialog whose text matches exactly; if there
            // is none, First throws.
            return dialog => All(dialog).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>Types the path into a file dialog and presses Save or Open.</summary>
        public static Action<Form> FileName(string path)
        {
            return dialog =>
            {
                // Only a plain ComboBox with DropDown style counts as the file name box;
                // subclasses are skipped.
                All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = path;
                All(dialog).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }

        public static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        }
    }

    /// <summary>The radio stand-in from stubs/, on a pseudo-terminal that SerialPort lists.</summary>
    sealed class Radio : IDisposable
    {
        /// <summary>
        /// Ports are numbered from /dev/ttyUSB80, one per Radio, so no two radios in a run share a
        /// port.
        /// </summary>
        static int next = 80;
        readonly Process process;
        public readonly string Port = "/dev/ttyUSB" + next++;
        public readonly string MemoryFile = Ui.TempFile(".bin");

        public Radio(string model, byte[] memory = null)
        {
            if (memory != null)
            {
                File.WriteAllBytes(MemoryFile, memory);
            }
            ProcessStartInfo info = new ProcessStartInfo("python3", string.Format("\"{0}\" --link {1} --model {2} --memory \"{3}\"",
                Path.Combine(Ui.Root, "stubs", "radio_standin.py"), Port, model, MemoryFile));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            process.StandardOutput.ReadLine();
        }

        public byte[] Memory
        {
            get { return File.Exists(MemoryFile) ? File.ReadAllBytes(MemoryFile) : null; }
        }

        public void Signal(string name)
        {
            // Sends the named signal with kill, for example STOP, CONT or TERM.
            Process.Start("kill", "-" + name + " " + process.Id).WaitForExit();
        }

        public void Dispose()
        {
            // A stopped process does not act on TERM until it is continued, so CONT goes first;
            // then the wait for exit and the removal of the memory file follow.
            Signal("CONT");
            Signal("TERM");
            process.WaitForExit();
            File.Delete(MemoryFile);
        }
    }
}
