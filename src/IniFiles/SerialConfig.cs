/*
 * Reads and writes keys of a Windows INI file through the kernel32 private-profile functions,
 * using ANSI strings. All members are static and share one file path. The static constructor sets
 * that path to the application's startup folder plus a name from a string table, and assigning
 * IniPath redirects every later call. Single values go through the Read, Write and Delete methods,
 * while GetSectionNames and ReadSectionPairs unpack the null-separated lists Windows returns into
 * string arrays.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace IniFiles
{
    internal class SerialConfig
    {
        private static string iniPath;

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Ansi)]
        private static extern long WritePrivateProfileString(string section, string key, string value, string filePath);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileInt", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileInt(string section, string key, int defaultValue, string filePath);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string filePath);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNames", CharSet = CharSet.Ansi)]
        public static extern int GetPrivateProfileSectionNames(IntPtr buffer, int size, string filePath);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSection", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileSection(string section, byte[] buffer, int size, string filePath);

        public static string IniPath
        {
            get
            {
                return iniPath;
            }
            set
            {
                iniPath = value;
            }
        }

        /// <summary>
        /// Sets the shared static path rather than any per-instance state.
        /// </summary>
        private SerialConfig(string path)
        {
            IniPath = path;
        }

        public static int ReadInt(string section, string key, int defaultValue)
        {
            // Windows returns defaultValue when the section or key is missing.
            return GetPrivateProfileInt(section, key, defaultValue, IniPath);
        }

        public static void WriteInt(string section, string key, int value)
        {
            WritePrivateProfileString(section, key, value.ToString(), IniPath);
        }

        public static string ReadString(string section, string key, string defaultValue)
        {
            StringBuilder result = new StringBuilder(1024);
            // Longer values come back truncated, since the 1024-character buffer also holds the
            // terminating null.
            GetPrivateProfileString(section, key, defaultValue, result, 1024, IniPath);
            return result.ToString();
        }

        public static string ReadString(string section, string key, string defaultValue, int size)
        {
            // The caller chooses the buffer size in characters instead of the fixed 1024.
            StringBuilder result = new StringBuilder(Math.Max(size, 0));
            GetPrivateProfileString(section, key, defaultValue, result, size, IniPath);
            return result.ToString();
        }

        public static void WriteString(string section, string key, string value)
        {
            WritePrivateProfileString(section, key, value, IniPath);
        }

        public static void DeleteKey(string section, string key)
        {
            // A null value makes Windows remove the key from the section.
            WritePrivateProfileString(section, key, null, IniPath);
        }

        public static void DeleteSection(string section)
        {
            // A null key makes Windows remove the whole section with all its keys.
            WritePrivateProfileString(section, null, null, IniPath);
        }

        public static int GetSectionNames(out string[] sections)
        {
            int size = 32767;
            IntPtr buffer = Marshal.AllocCoTaskMem(size);
            // Windows writes each name followed by a null, then one more null after the last name,
            // and the returned length leaves out that final null.
            int length = GetPrivateProfileSectionNames(buffer, size, IniPath);
            if (length == 0)
            {
                Marshal.FreeCoTaskMem(buffer);
                sections = null;
                // -1 means no sections were found and leaves sections null, while 0 means success.
                return -1;
            }
            string names = Marshal.PtrToStringAnsi(buffer, length);
            Marshal.FreeCoTaskMem(buffer);
            // Drops the null after the last name, so splitting on the null character yields no
            // empty trailing entry. For example, A, null, B, null (length 4) becomes A, null, B
            // and then the names A and B.
            string trimmed = names.Substring(0, names.Length - 1);
            sections = trimmed.Split(new char[1]);
            return 0;
        }

        public static int ReadSectionPairs(string section, out string[] keys, out string[] values)
        {
            byte[] buffer = new byte[65535];
            GetPrivateProfileSection(section, buffer, buffer.Length, IniPath);
            // The whole 65535-byte buffer is decoded, so its unused zero bytes turn into empty
            // strings after the split, and the loop drops them.
            string text = Encoding.Default.GetString(buffer);
            ArrayList lines = new ArrayList();
            foreach (string line in text.Split(new char[1]))
            {
                if (line != string.Empty)
                {
                    lines.Add(line);
                }
            }
            keys = new string[lines.Count];
            values = new string[lines.Count];
            for (int i = 0; i < lines.Count; i++)
            {
                // Splitting at the first '=' only keeps any later '=' inside the value. For
                // example, " Baud = 9600 " gives key Baud and value 9600, and a line without '='
                // gets an empty value.
                string[] parts = lines[i].ToString().Split(new char[1] { '=' }, 2);
                if (parts.Length == 2)
                {
                    keys[i] = parts[0].Trim();
                    values[i] = parts[1].Trim();
                }
                else if (parts.Length == 1)
                {
                    keys[i] = parts[0].Trim();
                    values[i] = "";
                }
                else if (parts.Length == 0)
                {
                    keys[i] = "";
                    values[i] = "";
                }
            }
            // Always 0. A missing or empty section yields two empty arrays.
            return 0;
        }

        static SerialConfig()
        {
            iniPath = Application.StartupPath + xKnfsKBanY0xHBftZf.StringTable.nfybblUOO7(5022);
        }
    }
}
