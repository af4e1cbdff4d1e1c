/*
 * Edits a radio's parameters in a Windows Forms window, holding them in five static structures
 * (basic settings, messages, account, programming password and gain), each tied to a fixed offset
 * in one memory image. ControlToData copies the screen into the structures and DataToControl
 * copies them back out. DataToByte and ByteToData convert the structures to and from a byte image
 * of RadioHelper.EEROM_SPACE bytes, which is what .msb files contain. Device reads and writes go
 * through CommPrgForm, given start and end address lists built from the ADDR_ and SPACE_ values.
 * Saves and device writes call ControlToData first, and loads and successful reads end with
 * DataToControl, so the screen and the structures stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DMR;
using SG;
using System.IO.Ports;
using System.IO;
using System.Runtime.InteropServices;
using System.Configuration;
using Device.Core;
using Gain.Settings;
using ArrayExtensions;
using ComboBoxes;
using IniFiles;

namespace PublicRadio
{
    public class MainForm : Form
    {
        /// <summary>
        /// Set in DataToControl to the column header height minus the grid font height.
        /// </summary>
        private int _rowMargins;
        /// <summary>
        /// 0x0200 is 512, so the basic block starts at byte 512 of the image; tsmiWrite_Click
        /// splits it into 512 to 519 and 520 to the end of the block.
        /// </summary>
        public const int ADDR_BASIC = 0x0200;
        public readonly static string SZ_PRINT;
        public readonly static int SPACE_BASIC;
        public const int ADDR_MSG = 0x1000;
        public readonly static int SPACE_MSG;
        /// <summary>
        /// The account block (0x100 = 256) and the password block (0xA0 = 160) come before the
        /// basic block in the image; the order of the address constants is not the order in memory.
        /// </summary>
        public const int ADDR_ACCOUNT = 0x100;
        public readonly static int SPACE_ACCOUNT;
        public const int ADDR_PROGRAM_PASSWORD = 0xA0;
        public readonly static int SPACE_PROGRAM_PASSWORD;
        /// <summary>
        /// 8192 is 0x2000. This range is sent only by a normal write, and only when
        /// RadioHelper.GetWriteIntroScreen returns true; its length comes from
        /// DeviceInfo.GetIntroScreenSpace.
        /// </summary>
        public const int ADDR_INTROSCREEN = 8192; //开机画面偏移地址
        public static Basic basic;
        public static Msg msg;
        public static Account account;
        public static Password password;
        public readonly static int SPACE_GAIN;
        public static Gain gain;
        public const int ADDR_GAIN = 0x0300;
        /// <summary>
        /// Marshal.SizeOf gives each structure's unmanaged size. That size is how many bytes
        /// DataToByte and ByteToData copy for the structure and how far each device address range
        /// extends, so a change to a structure's layout moves all three together.
        /// </summary>
        static MainForm()
        {
            SPACE_BASIC = Marshal.SizeOf(typeof(Basic));
            SPACE_MSG = Marshal.SizeOf(typeof(Msg));
            SPACE_ACCOUNT = Marshal.SizeOf(typeof(Account));
            SPACE_PROGRAM_PASSWORD = Marshal.SizeOf(typeof(Password));
            basic = new Basic();
            msg = new Msg();
            account = new Account();
            password = new Password();
            SPACE_GAIN = Marshal.SizeOf(typeof(Gain));
            gain = new Gain();

            StringBuilder sb = new StringBuilder();
            // Range(0x20, 0x5E) yields 94 codes, 0x20 through 0x7D. They form the set of
            // characters the password and account text boxes accept.
            string strPrint = Encoding.ASCII.GetString(Enumerable.Range(0x20, 0x5E).Select(x => (byte)x).ToArray());
            sb.Append(strPrint);
            // Character 0x08 (backspace) is added to that set as well.
            sb.Append((char)0x08);

            SZ_PRINT = sb.ToString();
        }
        /// <summary>
        /// CurCbr and CurCom are loaded from SerialConfig at startup. CurCbr is also the rate the
        /// port-detect timer probes with.
        /// </summary>
        public static int CurCbr { set; get; }
        public static string CurCom { set; get; }
        public static string CurModel { set; get; }
        /// <summary>
        /// An empty CurFileName makes Save offer a time-stamped name in the Files folder; Open and
        /// Save set it to the chosen path.
        /// </summary>
        public static string CurFileName { set; get; }
        public MainForm()
        {
            InitializeComponent();
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // A missing key or a bad value anywhere in this block throws into the empty catch.
                // A failure on the serial-number line also skips the ColorScreen setting, leaving
                // it at its prior value.
                Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                string[] args = Environment.GetCommandLineArgs();
                // args[0] is the executable path, so the switch must be the first real argument.
                if (args != null && args.Length
                        > 1 && args[1] == "/publicradio")
                {
                    // The setting is padded with 0xFF characters and cut to 8. For example,
                    // "AB123" becomes AB123 plus three 0xFF characters. Encoding to ISO-8859-1
                    // turns each character into one byte, giving exactly 8 bytes.
                    RadioHelper.CUR_MODEL = Encoding.GetEncoding("iso-8859-1").GetBytes(cfa.AppSettings.Settings["SerialNumberSpecial"].Value.PadRight(8, (char)0xFF).Substring(0, 8));
                }
                RadioHelper.ColorScreen = Convert.ToBoolean(cfa.AppSettings.Settings["ColorScreen"].Value);//设置为真色屏
            }
            catch (Exception)
            {
            }

            // A missing LastComPort leaves CurCom empty, which makes ShowDeviceSate show the
            // not-found text.
            CurCom = SerialConfig.ReadString("Setup", "LastComPort", "");
            CurCbr = SerialConfig.ReadInt("Setup", "LastBaudRate", 115200);
            // Order matters. InitButtom fills the lists before DataToControl sets SelectedIndex on
            // them, because an index beyond a ComboBox's items throws. InitMemo in between loads
            // stored defaults into the structures.
            InitButtom();
            InitMemo();
            DataToControl();

            cmbTimbreType.Visible = true;
            lblTimbreType.Visible = true;

            this.Text = SerialConfig.ReadString("Setup", "Title", "公网对讲机");
            // The port-detect timer stays off here and starts only when something enables it. When
            // it runs, each tick stops it after the first port that passes.
            tmrDetectPort.Enabled = false;
            ShowDeviceSate();
        }
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so this handler sees the keys before the
            // focused control does.
            if (e.Alt && e.Control)
            {
                if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.D5)
                {
                    PasswordForm pf = new PasswordForm();
                    pf.StartPosition = FormStartPosition.CenterParent;
                    // Both conditions must hold: the dialog must return OK and
                    // RadioHelper.GetCurrentPassword must equal the fixed string. Only then are
                    // the gain menu item and the gain inputs, hidden in the designer, made
                    // visible. Nothing here hides them again.
                    if (pf.ShowDialog() == DialogResult.OK && RadioHelper.GetCurrentPassword() == "XHJB1234")
                    {
                        this.tsmiWriteGain.Visible = true;
                        this.lblMicGain.Visible = true;
                        this.nudMicGain.Visible = true;
                        this.lblSpkGain.Visible = true;
                        this.nudSpkGain.Visible = true;
                    }
                }
            }
        }

        private void ShowDeviceSate()
        {
            // The same format string takes either the not-found or the current-port text, chosen
            // only by whether CurCom is empty.
            slblPort.Text = String.Format(string.IsNullOrEmpty(CurCom) ? "找不到设备：{0}" : "当前端口：{0}", CurCom);
            slblComapny.Text = String.Format("公司名称：{0}", SerialConfig.ReadString("About", "Company", ""));
        }
        private void tmrDetectPort_Tick(object sender, EventArgs e)
        {
            // Each port from SerialPort.GetPortNames is probed at CurCbr in the order returned.
            // The first one CheckPort accepts becomes CurCom, and the scan stops there.
            PortChecker cf = new PortChecker();
            var comList = SerialPort.GetPortNames();
            foreach (var item in comList)
            {
                if (cf.CheckPort(item, CurCbr))
                {
                    CurCom = item;
                    ShowDeviceSate();
                    tmrDetectPort.Stop();//恢复时停止检测
                    break;
                }
            }
        }
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            // Rows are removed only from the grid. The message structure changes at the next
            // ControlToData, which then records zero messages.
            dgvMsg.Rows.Clear();
        }
        private void InitButtom()
        {
            //设置下拉列表
            RadioHelper.FillComboBoxFromArray(cmbKeyTone, Basic.SZ_KYE_TONE);
            RadioHelper.FillComboBoxFromArray(cmbBreathLamp, Basic.SZ_BREATH_LAMP);
            RadioHelper.FillComboBoxFromArray(cmbTxDisable, Basic.SZ_TX_DISABLE);
            RadioHelper.FillComboBoxFromArray(cmbVoicePrompt, Basic.SZ_VOICE_PROMPT);
            // RadioHelper.ColorScreen is set in MainForm_Load before this runs, so it picks which
            // backlight list the device image indices refer to.
            if (RadioHelper.ColorScreen)
            {

                RadioHelper.FillComboBoxFromArray(cmbBacklightMode, Basic.SZ_BACKLIGHT_MODE_COLOR_SCREEN);
            }
            else
            {

                RadioHelper.FillComboBoxFromArray(cmbBacklightMode, Basic.SZ_BACKLIGHT_MODE);
            }
            RadioHelper.FillComboBoxFromArray(cmbKeyLockMode, Basic.SZ_KEY_LOCK_MODE);
            //时间单位为秒
            RadioHelper.FillComboBoxMultiplesWithLabel(cmbTot, Basic.MIN_TOT, Basic.MAX_TOT, Basic.SCL_TOT, 0, "00秒"); //发射超时
            RadioHelper.FillComboBoxMultiplesWithLabel(cmbNoOperationReturn, Basic.MIN_NO_OPERATION_RETURN, Basic.MAX_NO_OPERATION_RETURN, Basic.SCL_NO_OPERATION_RETURN, 0, "00秒");//无操作回铃
            RadioHelper.FillComboBoxMultiplesWithLabel(cmbPriavteCallAutoReturn, Basic.MIN_PRIVATE_CALL_AUTO_RETURN, Basic.MAX_PRIVATE_CALL_AUTO_RETURN, Basic.SCL_PRIVATE_CALL_AUTO_RETURN, 0, "00秒");//私呼自动回绝时长
            RadioHelper.FillComboBoxFromArray(cmbScreenOffMode, Basic.SZ_SCREEN_OFF_MODE);//屏幕待机方式
            RadioHelper.FillComboBoxRange(cmbBrightness, Basic.MIN_BRIGHTNESS, Basic.MAX_BRIGHTNESS); //屏幕亮度等级 1大-3小
            txtLogo.MaxByteLength = Basic.LEN_LOGO; //LOGO字数最大8个中文，16个字母
            dgvMsg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;//设置表格行选中
            //密码
            txtPrgPwd.MaxByteLength = Password.LEN_PWD;
            // SZ_PRINT restricts the programming password to the printable range built in the
            // static constructor, plus backspace.
            txtPrgPwd.InputString = SZ_PRINT;
            //account
            txtIp.MaxByteLength = Account.LEN_IP;
            // The IP box accepts digits, ':' and '.', plus the letters listed.
            txtIp.InputString = @"0123456789:.rtfZ";
            txtAccountNumber.MaxByteLength = Account.LEN_ACCOUNT_NUMBER;
            txtAccountNumber.InputString = SZ_PRINT;
            txtAccountPassword.MaxByteLength = Account.LEN_ACCOUNT_PASSWORD;
            txtAccountPassword.InputString = SZ_PRINT;
            RadioHelper.ConfigureNumericInputWithOffset(nudSpkGain, new ValueRange(Gain.MIN_SPK_GAIN, Gain.MAX_SPK_GAIN, Gain.INC_SPK_GAIN, Gain.SCL_SPK_GAIN, Gain.LEN_SPK_GAIN), Gain.BASE_SPK_GAIN);
            // The speaker gain starts at its minimum until DataToControl assigns the stored value.
            nudSpkGain.RealValue = nudSpkGain.Minimum;
            nudSpkGain.Postfix = "0.5dB";
            RadioHelper.ConfigureNumericInputWithOffset(nudMicGain, new ValueRange(Gain.MIN_MIC_GAIN, Gain.MAX_MIC_GAIN, Gain.INC_MIC_GAIN, Gain.SCL_MIC_GAIN, Gain.LEN_MIC_GAIN), Gain.BASE_MIC_GAIN);
            RadioHelper.FillComboBoxFromArray(cmbRadioTone, Basic.SZ_RADIO_TONE);

            RadioHelper.FillComboBoxFromArray(cmbTimbreType, Basic.SZ_TIMBRE_TYPE);
            //POC平台
            RadioHelper.PopulateListItems(cmbPocPlatform, Basic.SZ_POC_PLATFORM, new[] { 0, 2, 3 }, new[] { 0, 1, 2, 255 });

        }
        private void ControlToData()
        {
            basic.Gps = chkGps.Checked;
            basic.KeyTone = chkKeyTone.Checked;
            basic.RadioToneCheck = chkRadioTone.Checked;
            basic.TxDisable = chkTxDisable.Checked;
            basic.BreathLamp = chkBreathLamp.Checked;
            basic.KeyToneInt = cmbKeyTone.SelectedIndex;
            basic.TxDisableInt = cmbTxDisable.SelectedIndex;
            basic.BreathLampInt = cmbBreathLamp.SelectedIndex;
            basic.BacklightMode = cmbBacklightMode.SelectedIndex;
            basic.KyeLockMode = cmbKeyLockMode.SelectedIndex; ;
            basic.VoicePrompt = cmbVoicePrompt.SelectedIndex;
            basic.Tot = cmbTot.SelectedIndex;
            basic.NoOperationReturn = cmbNoOperationReturn.SelectedIndex;
            basic.PrivateCallAutoReturn = cmbPriavteCallAutoReturn.SelectedIndex;
            basic.Brightness = cmbBrightness.SelectedIndex;
            basic.RadioTone = cmbRadioTone.SelectedIndex;
            basic.ScreenOffMode = cmbScreenOffMode.SelectedIndex;
            basic.TimbreType = cmbTimbreType.SelectedIndex;
            basic.Logo = txtLogo.Text;
            // The POC platform is stored as the selected item's value, not its index, unlike the
            // other lists in this method.
            basic.PocPlatform = this.cmbPocPlatform.GetSelectedValue();
            // Every index is zeroed first, so slots past the last grid row read as empty.
            // DataToControl stops at the first zero.
            ArrayUtil.Fill<Byte>(msg.MsgIndex, 0);
            for (int i = 0; i < dgvMsg.RowCount; i++)
            {
                msg.MsgBody[i].Content = Convert.ToString(dgvMsg[0, i].Value);
                msg.MsgBody[i].UserName = Convert.ToString(dgvMsg[1, i].Value);
                msg.MsgBody[i].ReadedState = Convert.ToBoolean(dgvMsg[2, i].Value);
                msg.MsgBody[i].DateTime = Convert.ToString(dgvMsg[3, i].Value);

                // Each stored index is the content's byte length plus one, capped at 81. For
                // example, content of 10 bytes gives 11, and content of 100 bytes gives 81.
                int curLen = RadioHelper.StringToBytes(msg.MsgBody[i].Content).Length + 1;
                msg.MsgIndex[i] = (byte)Math.Min(curLen, 81);
            }

            password.PwdSwitch = chkPrgPwdSwitch.Checked;
            password.Pwd = txtPrgPwd.Text;
            if (string.IsNullOrEmpty(txtIp.Text))
            {
                txtIp.Text = "0.0.0.0";
            }
            account.IP = txtIp.Text;
            account.Number = txtAccountNumber.Text;
            account.Password = txtAccountPassword.Text;
            gain.SpkGain = this.nudSpkGain.Value;
            gain.MicGain = this.nudMicGain.Value;
        }
        private void DataToControl()
        {
            chkGps.Checked = basic.Gps;
            chkKeyTone.Checked = basic.KeyTone;
            chkRadioTone.Checked = basic.RadioToneCheck;
            chkTxDisable.Checked = basic.TxDisable;
            chkBreathLamp.Checked = basic.BreathLamp;
            // Each SelectedIndex must lie within the list filled by InitButtom. A value outside
            // it, such as one read from a short or foreign image, throws.
            cmbKeyTone.SelectedIndex = basic.KeyToneInt;
            cmbTxDisable.SelectedIndex = basic.TxDisableInt;
            cmbBreathLamp.SelectedIndex = basic.BreathLampInt;
            cmbBacklightMode.SelectedIndex = basic.BacklightMode;
            cmbKeyLockMode.SelectedIndex = basic.KyeLockMode;
            cmbVoicePrompt.SelectedIndex = basic.VoicePrompt;
            cmbTot.SelectedIndex = basic.Tot;
            cmbNoOperationReturn.SelectedIndex = basic.NoOperationReturn;
            cmbPriavteCallAutoReturn.SelectedIndex = basic.PrivateCallAutoReturn;
            cmbBrightness.SelectedIndex = basic.Brightness;
            cmbRadioTone.SelectedIndex = basic.RadioTone;
            cmbScreenOffMode.SelectedIndex = basic.ScreenOffMode;
            cmbTimbreType.SelectedIndex = basic.TimbreType;
            txtLogo.Text = basic.Logo;
            cmbPocPlatform.SelectByValue(basic.PocPlatform);
            // The grid is cleared first, so rows from an earlier load do not linger.
            dgvMsg.RowCount = 0;
            for (int i = 0; i < Msg.CNT_MSG; i++)
            {
                // Loading stops at the first index outside 1 to 81. For example, with indices 11,
                // 5 and 0, two rows appear. A zeroed or 0xFF-filled slot ends the list.
                if ((msg.MsgIndex[i] < 1) || (msg.MsgIndex[i] > 81))
                {
                    break;
                }
                dgvMsg.Rows.Add(msg.MsgBody[i].Content, msg.MsgBody[i].UserName, msg.MsgBody[i].ReadedState, msg.MsgBody[i].DateTime);
            }
            _rowMargins = dgvMsg.ColumnHeadersHeight - dgvMsg.Font.Height;
            chkPrgPwdSwitch.Checked = password.PwdSwitch;
            txtPrgPwd.Text = password.Pwd;
            txtIp.Text = account.IP;
            txtAccountNumber.Text = account.Number;
            txtAccountPassword.Text = account.Password;
            nudSpkGain.Value = gain.SpkGain;
            nudMicGain.Value = gain.MicGain;
        }
        private void InitMemo()
        {
            string curPatch = Application.StartupPath + @"\NewRadioSetter.msb";
            // Loading NewRadioSetter.msb from the startup folder replaces all five structures. If
            // the file is absent, they keep whatever they held.
            if (!string.IsNullOrEmpty(curPatch))
            {
                if (File.Exists(curPatch))
                {
                    byte[] dataBase = File.ReadAllBytes(curPatch);
                    ByteToData(dataBase);
                }
            }
        }
        public static byte[] DataToByte()
        {
            // Bytes not covered by any of the five blocks stay 0xFF in the image.
            byte[] mapData = new byte[RadioHelper.EEROM_SPACE];
            ArrayUtil.Fill<Byte>(mapData, 0xFF);

            byte[] tmp = RadioHelper.StructureToBytes(basic, SPACE_BASIC);
            Array.Copy(tmp, 0, mapData, ADDR_BASIC, SPACE_BASIC);

            tmp = RadioHelper.StructureToBytes(msg, SPACE_MSG);
            Array.Copy(tmp, 0, mapData, ADDR_MSG, SPACE_MSG);

            tmp = RadioHelper.StructureToBytes(account, SPACE_ACCOUNT);
            Array.Copy(tmp, 0, mapData, ADDR_ACCOUNT, SPACE_ACCOUNT);

            tmp = RadioHelper.StructureToBytes(password, SPACE_PROGRAM_PASSWORD);
            Array.Copy(tmp, 0, mapData, ADDR_PROGRAM_PASSWORD, SPACE_PROGRAM_PASSWORD);

            tmp = RadioHelper.StructureToBytes(gain, SPACE_GAIN);
            Array.Copy(tmp, 0, mapData, ADDR_GAIN, SPACE_GAIN);

            return mapData;
        }

        /// <summary>
        /// Replaces all five static structures from one image. An array shorter than
        /// ADDR_MSG + SPACE_MSG throws before any structure is replaced.
        /// </summary>
        public static void ByteToData(byte[] eerom)
        {
            if (eerom.Length < ADDR_MSG + SPACE_MSG)
            {
                throw new ArgumentException("参数文件长度不足");
            }
            // Each block is copied out at its fixed offset and marshalled back into its structure.
            // The statics are replaced one by one in this order.
            byte[] tmp = new byte[SPACE_BASIC];
            Array.Copy(eerom, ADDR_BASIC, tmp, 0, tmp.Length);
            basic = (Basic)RadioHelper.BytesToStructure(tmp, typeof(Basic));

            tmp = new byte[SPACE_MSG];
            Array.Copy(eerom, ADDR_MSG, tmp, 0, tmp.Length);
            msg = (Msg)RadioHelper.BytesToStructure(tmp, typeof(Msg));

            tmp = new byte[SPACE_ACCOUNT];
            Array.Copy(eerom, ADDR_ACCOUNT, tmp, 0, tmp.Length);
            account = (Account)RadioHelper.BytesToStructure(tmp, typeof(Account));

            tmp = new byte[SPACE_PROGRAM_PASSWORD];
            Array.Copy(eerom, ADDR_PROGRAM_PASSWORD, tmp, 0, tmp.Length);
            password = (Password)RadioHelper.BytesToStructure(tmp, typeof(Password));

            tmp = new byte[SPACE_GAIN];
            Array.Copy(eerom, ADDR_GAIN, tmp, 0, tmp.Length);
            gain = (Gain)RadioHelper.BytesToStructure(tmp, typeof(Gain));
        }
        private void tsmiNew_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the user confirms with OK. The reset values come from the
            // startup-folder file through InitMemo, and the current file name is cleared so the
            // next save asks for a new one.
            if (MessageBox.Show("新建文件将清掉所有参数！", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                InitMemo();
                CurFileName = "";
                DataToControl();
            }
        }
        private void tsmiSave_Click(object sender, EventArgs e)
        {
            // The Files folder is created before the dialog opens, so the default location always
            // exists.
            string curDir = Application.StartupPath + @"\Files";
            if (!Directory.Exists(curDir))
            {
                Directory.CreateDirectory(curDir);
            }
            try
            {
                if (string.IsNullOrEmpty(CurFileName))
                {
                    sfdMain.FileName = DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".msb";
                    sfdMain.InitialDirectory = curDir;
                }
                else
                {
                    sfdMain.InitialDirectory = Path.GetDirectoryName(CurFileName);
                    sfdMain.FileName = Path.GetFileName(CurFileName);
                }
                DialogResult dr = sfdMain.ShowDialog();
                if (dr == DialogResult.OK && !string.IsNullOrEmpty(sfdMain.FileName))
                {
                    // The screen is copied into the structures only after the user confirms a file
                    // name. Cancelling leaves both the structures and the disk untouched.
                    ControlToData();
                    byte[] dataBase = DataToByte();
                    File.WriteAllBytes(sfdMain.FileName, dataBase);
                    // The file name is kept only after the write succeeds. An I/O failure jumps to
                    // the catch, and the old name stays.
                    CurFileName = sfdMain.FileName;
                    MessageBox.Show("保存文件成功！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // Each time, the dialog starts in the Files folder under the startup path.
                ofdMain.InitialDirectory = Application.StartupPath + @"\Files";
                DialogResult dr = ofdMain.ShowDialog();
                if (dr == DialogResult.OK && !string.IsNullOrEmpty(ofdMain.FileName))
                {
                    byte[] dataBase = File.ReadAllBytes(ofdMain.FileName);
                    // A file too short for ByteToData throws before anything is replaced, and the
                    // catch below reports it instead of the success message.
                    ByteToData(dataBase);
                    MessageBox.Show("打开文件成功！");
                    // The success message is shown before the file name is stored and the controls
                    // are refreshed. A failure inside DataToControl is still reported by the
                    // catch, even after the success message.
                    CurFileName = ofdMain.FileName;
                    DataToControl();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void tsmiExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        //工具栏
        private void tsmiPort_Click(object sender, EventArgs e)
        {
            ComForm cf = new ComForm();
            if (cf.ShowDialog() == DialogResult.OK)
            {
                ShowDeviceSate();
            }
        }
        private void tsmiRead_Click(object sender, EventArgs e)
        {
            CommPrgForm cpf = new CommPrgForm();
            cpf.StartPosition = FormStartPosition.CenterParent;
            cpf.IsRead = true;
            // The read covers all five blocks, gain included. Start and end lists are parallel,
            // each end being the start plus the block's size.
            cpf.START_ADDR.AddRange(new[] { ADDR_BASIC, ADDR_MSG, ADDR_ACCOUNT, ADDR_PROGRAM_PASSWORD, ADDR_GAIN });
            cpf.END_ADDR.AddRange(new[] { ADDR_BASIC + SPACE_BASIC, ADDR_MSG + SPACE_MSG, ADDR_ACCOUNT + SPACE_ACCOUNT, ADDR_PROGRAM_PASSWORD + SPACE_PROGRAM_PASSWORD, ADDR_GAIN + SPACE_GAIN });
            cpf.ShowDialog();
            // The controls are refreshed only when CommPrgForm reports success. Otherwise the
            // screen keeps its current values.
            if (cpf.IsSucess)
                DataToControl();
        }

        private void tsmiWrite_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild != null)
            {
                this.ActiveMdiChild.ValidateChildren();
            }
            // The screen must be copied into the structures before CommPrgForm is built, because
            // the write sends what the structures hold.
            ControlToData();
            CommPrgForm cpf = new CommPrgForm();
            cpf.StartPosition = FormStartPosition.CenterParent;
            cpf.IsRead = false;
            // The basic block is sent as two ranges split at 520. With ADDR_BASIC at 512, these
            // are 512 to 519 and 520 to the block's end. The gain block is left out; it goes only
            // through tsmiWriteGain_Click.
            cpf.START_ADDR.AddRange(new[] { ADDR_BASIC, 520, ADDR_MSG, ADDR_ACCOUNT, ADDR_PROGRAM_PASSWORD });
            cpf.END_ADDR.AddRange(new[] { 519, ADDR_BASIC + SPACE_BASIC, ADDR_MSG + SPACE_MSG, ADDR_ACCOUNT + SPACE_ACCOUNT, ADDR_PROGRAM_PASSWORD + SPACE_PROGRAM_PASSWORD });
            if (RadioHelper.GetWriteIntroScreen())//开机画面
            {
                cpf.START_ADDR.Add(ADDR_INTROSCREEN);
                cpf.END_ADDR.Add(ADDR_INTROSCREEN + DeviceInfo.GetIntroScreenSpace());
            }
            cpf.ShowDialog();
        }
        private void tsmiWriteGain_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild != null)
            {
                this.ActiveMdiChild.ValidateChildren();
            }
            // The write covers only the gain range. Its menu item is reachable only after the
            // password check in MainForm_KeyDown.
            ControlToData();
            CommPrgForm cpf = new CommPrgForm();
            cpf.StartPosition = FormStartPosition.CenterParent;
            cpf.IsRead = false;
            cpf.START_ADDR.AddRange(new[] { ADDR_GAIN });
            cpf.END_ADDR.AddRange(new[] { ADDR_GAIN + SPACE_GAIN });
            cpf.ShowDialog();
        }
        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            SG.About.AboutForm af = new SG.About.AboutForm();
            af.StartPosition = FormStartPosition.CenterParent;
            af.ShowDialog();
        }
        /// <summary>
        /// Row headers show 1-based numbers, so the first message row is labelled 1.
        /// </summary>
        private void dgvMsg_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            //显示列表头的数字
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }
        private void txtIp_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtIp.Text))
            {
                txtIp.Text = "0.0.0.0";
            }
        }

        private void tsmiIntroScreen_Click(object sender, EventArgs e)
        {
            IntroScreenForm f = new IntroScreenForm();
            f.ShowDialog();
        }

        /// <summary>
        /// The detect timer is created with this container, so disposing the container in Dispose
        /// also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvMsg;
        private System.Windows.Forms.Button btnClearAll;
        private System.Windows.Forms.CheckBox chkGps;
        private System.Windows.Forms.CheckBox chkKeyTone;
        private System.Windows.Forms.CheckBox chkRadioTone;
        private System.Windows.Forms.CheckBox chkTxDisable;
        private System.Windows.Forms.CheckBox chkBreathLamp;
        private System.Windows.Forms.Label lblVoicePrompt;
        private System.Windows.Forms.ComboBox cmbVoicePrompt;
        private System.Windows.Forms.Label lblBacklightMode;
        private System.Windows.Forms.ComboBox cmbBacklightMode;
        private System.Windows.Forms.Label lblKeyLockMode;
        private System.Windows.Forms.ComboBox cmbKeyLockMode;
        private System.Windows.Forms.Label lblTot;
        private System.Windows.Forms.ComboBox cmbTot;
        private System.Windows.Forms.Label lblNoOperationReturn;
        private System.Windows.Forms.ComboBox cmbNoOperationReturn;
        private System.Windows.Forms.Label lblLogo;
        private SG.SGTextBox txtLogo;
        private System.Windows.Forms.Label lblPrivateCallAutoReturn;
        private System.Windows.Forms.ComboBox cmbPriavteCallAutoReturn;
        private System.Windows.Forms.MenuStrip mnsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiNew;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiProgram;
        private System.Windows.Forms.ToolStripMenuItem tsmiRead;
        private System.Windows.Forms.ToolStripMenuItem tsmiWrite;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.ToolStripMenuItem tsmiPort;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.SaveFileDialog sfdMain;
        private System.Windows.Forms.OpenFileDialog ofdMain;
        private System.Windows.Forms.GroupBox grpMsg;
        private System.Windows.Forms.GroupBox grpBasic;
        private System.Windows.Forms.ComboBox cmbBrightness;
        private System.Windows.Forms.ComboBox cmbScreenOffMode;
        private System.Windows.Forms.Label lblBrightness;
        private System.Windows.Forms.Label lblScreenOffMode;
        private System.Windows.Forms.ToolStripMenuItem tsmiWriteGain;
        private System.Windows.Forms.Label lblKeyTone;
        private System.Windows.Forms.Label lblBreathLamp;
        private System.Windows.Forms.Label lblTxDisable;
        private System.Windows.Forms.ComboBox cmbTxDisable;
        private System.Windows.Forms.ComboBox cmbKeyTone;
        private System.Windows.Forms.ComboBox cmbBreathLamp;
        private System.Windows.Forms.ToolStrip tsrMain;
        private System.Windows.Forms.ToolStripButton tsbtnNew;
        private System.Windows.Forms.ToolStripButton tsbtnOpen;
        private System.Windows.Forms.ToolStripButton tsbtnSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbtnRead;
        private System.Windows.Forms.ToolStripButton tsbtnWrite;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbtnAbout;
        private System.Windows.Forms.StatusStrip ssrMain;
        private System.Windows.Forms.ToolStripStatusLabel slblComapny;
        private System.Windows.Forms.ToolStripStatusLabel slblPort;
        private System.Windows.Forms.ToolStripButton tsbtnPort;
        private System.Windows.Forms.Timer tmrDetectPort;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.GroupBox grpAccount;
        private System.Windows.Forms.Label lblPwd;
        private System.Windows.Forms.Label lblAccountNumber;
        private System.Windows.Forms.Label lblIp;
        private SG.SGTextBox txtAccountPassword;
        private SG.SGTextBox txtAccountNumber;
        private SG.SGTextBox txtIp;
        private System.Windows.Forms.GroupBox grpPrgPwd;
        private System.Windows.Forms.CheckBox chkPrgPwdSwitch;
        private System.Windows.Forms.Label lblPrgPwd;
        private SG.SGTextBox txtPrgPwd;
        private System.Windows.Forms.Label lblSpkGain;
        private System.Windows.Forms.Label lblMicGain;
        private NumericInput nudMicGain;
        private NumericInput nudSpkGain;
        private System.Windows.Forms.ComboBox cmbRadioTone;
        private System.Windows.Forms.Label lblRadioTone;
        private System.Windows.Forms.ToolStripMenuItem tsmiIntroScreen;
        private System.Windows.Forms.ComboBox cmbTimbreType;
        private System.Windows.Forms.Label lblTimbreType;
        private ListItemSink cmbPocPlatform;
        private System.Windows.Forms.Label lblPocPlatform;

        /// <summary>
        /// Components in the container are released only on an explicit Dispose, never during
        /// finalization. The base class is disposed either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out all controls. Several inputs, such as GPS, voice prompt, brightness,
        /// screen-off mode, logo and the transmit-disable controls, are created with Visible false
        /// and placed at x 756 to 838, past the 771-pixel client width. They still take part in
        /// ControlToData and DataToControl. The toolbar buttons reuse the menu items' Click
        /// handlers, so each pair runs the same code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.dgvMsg = new System.Windows.Forms.DataGridView();
            this.colContent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.chkGps = new System.Windows.Forms.CheckBox();
            this.chkKeyTone = new System.Windows.Forms.CheckBox();
            this.chkRadioTone = new System.Windows.Forms.CheckBox();
            this.chkTxDisable = new System.Windows.Forms.CheckBox();
            this.chkBreathLamp = new System.Windows.Forms.CheckBox();
            this.lblVoicePrompt = new System.Windows.Forms.Label();
            this.cmbVoicePrompt = new System.Windows.Forms.ComboBox();
            this.lblBacklightMode = new System.Windows.Forms.Label();
            this.cmbBacklightMode = new System.Windows.Forms.ComboBox();
            this.lblKeyLockMode = new System.Windows.Forms.Label();
            this.cmbKeyLockMode = new System.Windows.Forms.ComboBox();
            this.lblTot = new System.Windows.Forms.Label();
            this.cmbTot = new System.Windows.Forms.ComboBox();
            this.lblNoOperationReturn = new System.Windows.Forms.Label();
            this.cmbNoOperationReturn = new System.Windows.Forms.ComboBox();
            this.lblLogo = new System.Windows.Forms.Label();
            this.lblPrivateCallAutoReturn = new System.Windows.Forms.Label();
            this.cmbPriavteCallAutoReturn = new System.Windows.Forms.ComboBox();
            this.mnsMain = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPort = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRead = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWrite = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWriteGain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIntroScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.sfdMain = new System.Windows.Forms.SaveFileDialog();
            this.ofdMain = new System.Windows.Forms.OpenFileDialog();
            this.grpMsg = new System.Windows.Forms.GroupBox();
            this.grpBasic = new System.Windows.Forms.GroupBox();
            this.lblSpkGain = new System.Windows.Forms.Label();
            this.lblMicGain = new System.Windows.Forms.Label();
            this.nudMicGain = new NumericInput();
            this.nudSpkGain = new NumericInput();
            this.cmbKeyTone = new System.Windows.Forms.ComboBox();
            this.cmbBreathLamp = new System.Windows.Forms.ComboBox();
            this.lblKeyTone = new System.Windows.Forms.Label();
            this.lblBreathLamp = new System.Windows.Forms.Label();
            this.cmbRadioTone = new System.Windows.Forms.ComboBox();
            this.cmbPocPlatform = new ListItemSink();
            this.cmbTimbreType = new System.Windows.Forms.ComboBox();
            this.lblPocPlatform = new System.Windows.Forms.Label();
            this.lblRadioTone = new System.Windows.Forms.Label();
            this.lblTimbreType = new System.Windows.Forms.Label();
            this.cmbTxDisable = new System.Windows.Forms.ComboBox();
            this.lblTxDisable = new System.Windows.Forms.Label();
            this.cmbBrightness = new System.Windows.Forms.ComboBox();
            this.cmbScreenOffMode = new System.Windows.Forms.ComboBox();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.lblScreenOffMode = new System.Windows.Forms.Label();
            this.tsrMain = new System.Windows.Forms.ToolStrip();
            this.tsbtnNew = new System.Windows.Forms.ToolStripButton();
            this.tsbtnOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSave = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPort = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnRead = new System.Windows.Forms.ToolStripButton();
            this.tsbtnWrite = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnAbout = new System.Windows.Forms.ToolStripButton();
            this.ssrMain = new System.Windows.Forms.StatusStrip();
            this.slblComapny = new System.Windows.Forms.ToolStripStatusLabel();
            this.slblPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrDetectPort = new System.Windows.Forms.Timer(this.components);
            this.grpAccount = new System.Windows.Forms.GroupBox();
            this.lblPwd = new System.Windows.Forms.Label();
            this.lblAccountNumber = new System.Windows.Forms.Label();
            this.lblIp = new System.Windows.Forms.Label();
            this.txtAccountPassword = new SG.SGTextBox();
            this.txtAccountNumber = new SG.SGTextBox();
            this.txtIp = new SG.SGTextBox();
            this.grpPrgPwd = new System.Windows.Forms.GroupBox();
            this.chkPrgPwdSwitch = new System.Windows.Forms.CheckBox();
            this.lblPrgPwd = new System.Windows.Forms.Label();
            this.txtPrgPwd = new SG.SGTextBox();
            this.txtLogo = new SG.SGTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMsg)).BeginInit();
            this.mnsMain.SuspendLayout();
            this.grpMsg.SuspendLayout();
            this.grpBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMicGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpkGain)).BeginInit();
            this.tsrMain.SuspendLayout();
            this.ssrMain.SuspendLayout();
            this.grpAccount.SuspendLayout();
            this.grpPrgPwd.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvMsg
            // 
            this.dgvMsg.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMsg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMsg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMsg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colContent,
            this.colUserName,
            this.colState,
            this.colDate});
            this.dgvMsg.Location = new System.Drawing.Point(16, 63);
            this.dgvMsg.Name = "dgvMsg";
            this.dgvMsg.RowTemplate.Height = 23;
            this.dgvMsg.Size = new System.Drawing.Size(696, 227);
            this.dgvMsg.TabIndex = 0;
            this.dgvMsg.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvMsg_RowStateChanged);
            // 
            // colContent
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colContent.DefaultCellStyle = dataGridViewCellStyle2;
            this.colContent.HeaderText = "内容";
            this.colContent.Name = "colContent";
            this.colContent.ReadOnly = true;
            this.colContent.Width = 400;
            // 
            // colUserName
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colUserName.DefaultCellStyle = dataGridViewCellStyle3;
            this.colUserName.HeaderText = "用户名";
            this.colUserName.Name = "colUserName";
            this.colUserName.ReadOnly = true;
            // 
            // colState
            // 
            this.colState.HeaderText = "状态";
            this.colState.Name = "colState";
            this.colState.ReadOnly = true;
            this.colState.Visible = false;
            // 
            // colDate
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colDate.DefaultCellStyle = dataGridViewCellStyle4;
            this.colDate.HeaderText = "日期";
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            this.colDate.Width = 130;
            // 
            // btnClearAll
            // 
            this.btnClearAll.Location = new System.Drawing.Point(16, 24);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(114, 23);
            this.btnClearAll.TabIndex = 1;
            this.btnClearAll.Text = "清空";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // chkGps
            // 
            this.chkGps.AutoSize = true;
            this.chkGps.Location = new System.Drawing.Point(838, 88);
            this.chkGps.Name = "chkGps";
            this.chkGps.Size = new System.Drawing.Size(72, 16);
            this.chkGps.TabIndex = 3;
            this.chkGps.Text = "GPS开关";
            this.chkGps.UseVisualStyleBackColor = true;
            this.chkGps.Visible = false;
            // 
            // chkKeyTone
            // 
            this.chkKeyTone.AutoSize = true;
            this.chkKeyTone.Location = new System.Drawing.Point(838, 111);
            this.chkKeyTone.Name = "chkKeyTone";
            this.chkKeyTone.Size = new System.Drawing.Size(84, 16);
            this.chkKeyTone.TabIndex = 3;
            this.chkKeyTone.Text = "按键提示音";
            this.chkKeyTone.UseVisualStyleBackColor = true;
            this.chkKeyTone.Visible = false;
            // 
            // chkRadioTone
            // 
            this.chkRadioTone.AutoSize = true;
            this.chkRadioTone.Location = new System.Drawing.Point(838, 298);
            this.chkRadioTone.Name = "chkRadioTone";
            this.chkRadioTone.Size = new System.Drawing.Size(84, 16);
            this.chkRadioTone.TabIndex = 3;
            this.chkRadioTone.Text = "收发提示音";
            this.chkRadioTone.UseVisualStyleBackColor = true;
            this.chkRadioTone.Visible = false;
            // 
            // chkTxDisable
            // 
            this.chkTxDisable.AutoSize = true;
            this.chkTxDisable.Location = new System.Drawing.Point(838, 132);
            this.chkTxDisable.Name = "chkTxDisable";
            this.chkTxDisable.Size = new System.Drawing.Size(72, 16);
            this.chkTxDisable.TabIndex = 3;
            this.chkTxDisable.Text = "禁止发射";
            this.chkTxDisable.UseVisualStyleBackColor = true;
            this.chkTxDisable.Visible = false;
            // 
            // chkBreathLamp
            // 
            this.chkBreathLamp.AutoSize = true;
            this.chkBreathLamp.Location = new System.Drawing.Point(838, 67);
            this.chkBreathLamp.Name = "chkBreathLamp";
            this.chkBreathLamp.Size = new System.Drawing.Size(60, 16);
            this.chkBreathLamp.TabIndex = 3;
            this.chkBreathLamp.Text = "呼吸灯";
            this.chkBreathLamp.UseVisualStyleBackColor = true;
            this.chkBreathLamp.Visible = false;
            // 
            // lblVoicePrompt
            // 
            this.lblVoicePrompt.AutoSize = true;
            this.lblVoicePrompt.Location = new System.Drawing.Point(772, 245);
            this.lblVoicePrompt.Name = "lblVoicePrompt";
            this.lblVoicePrompt.Size = new System.Drawing.Size(53, 12);
            this.lblVoicePrompt.TabIndex = 4;
            this.lblVoicePrompt.Text = "语音提示";
            this.lblVoicePrompt.Visible = false;
            // 
            // cmbVoicePrompt
            // 
            this.cmbVoicePrompt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVoicePrompt.FormattingEnabled = true;
            this.cmbVoicePrompt.Location = new System.Drawing.Point(838, 240);
            this.cmbVoicePrompt.Name = "cmbVoicePrompt";
            this.cmbVoicePrompt.Size = new System.Drawing.Size(121, 20);
            this.cmbVoicePrompt.TabIndex = 5;
            this.cmbVoicePrompt.Visible = false;
            // 
            // lblBacklightMode
            // 
            this.lblBacklightMode.AutoSize = true;
            this.lblBacklightMode.Location = new System.Drawing.Point(80, 90);
            this.lblBacklightMode.Name = "lblBacklightMode";
            this.lblBacklightMode.Size = new System.Drawing.Size(41, 12);
            this.lblBacklightMode.TabIndex = 4;
            this.lblBacklightMode.Text = "背光灯";
            // 
            // cmbBacklightMode
            // 
            this.cmbBacklightMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBacklightMode.FormattingEnabled = true;
            this.cmbBacklightMode.Location = new System.Drawing.Point(134, 86);
            this.cmbBacklightMode.Name = "cmbBacklightMode";
            this.cmbBacklightMode.Size = new System.Drawing.Size(90, 20);
            this.cmbBacklightMode.TabIndex = 5;
            // 
            // lblKeyLockMode
            // 
            this.lblKeyLockMode.AutoSize = true;
            this.lblKeyLockMode.Location = new System.Drawing.Point(68, 117);
            this.lblKeyLockMode.Name = "lblKeyLockMode";
            this.lblKeyLockMode.Size = new System.Drawing.Size(53, 12);
            this.lblKeyLockMode.TabIndex = 4;
            this.lblKeyLockMode.Text = "键盘锁定";
            // 
            // cmbKeyLockMode
            // 
            this.cmbKeyLockMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKeyLockMode.FormattingEnabled = true;
            this.cmbKeyLockMode.Location = new System.Drawing.Point(134, 113);
            this.cmbKeyLockMode.Name = "cmbKeyLockMode";
            this.cmbKeyLockMode.Size = new System.Drawing.Size(90, 20);
            this.cmbKeyLockMode.TabIndex = 5;
            // 
            // lblTot
            // 
            this.lblTot.AutoSize = true;
            this.lblTot.Location = new System.Drawing.Point(68, 170);
            this.lblTot.Name = "lblTot";
            this.lblTot.Size = new System.Drawing.Size(53, 12);
            this.lblTot.TabIndex = 4;
            this.lblTot.Text = "发射限时";
            // 
            // cmbTot
            // 
            this.cmbTot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTot.FormattingEnabled = true;
            this.cmbTot.Location = new System.Drawing.Point(134, 166);
            this.cmbTot.Name = "cmbTot";
            this.cmbTot.Size = new System.Drawing.Size(90, 20);
            this.cmbTot.TabIndex = 5;
            // 
            // lblNoOperationReturn
            // 
            this.lblNoOperationReturn.AutoSize = true;
            this.lblNoOperationReturn.Location = new System.Drawing.Point(242, 62);
            this.lblNoOperationReturn.Name = "lblNoOperationReturn";
            this.lblNoOperationReturn.Size = new System.Drawing.Size(89, 12);
            this.lblNoOperationReturn.TabIndex = 4;
            this.lblNoOperationReturn.Text = "无操作返回时间";
            // 
            // cmbNoOperationReturn
            // 
            this.cmbNoOperationReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNoOperationReturn.FormattingEnabled = true;
            this.cmbNoOperationReturn.Location = new System.Drawing.Point(348, 58);
            this.cmbNoOperationReturn.Name = "cmbNoOperationReturn";
            this.cmbNoOperationReturn.Size = new System.Drawing.Size(90, 20);
            this.cmbNoOperationReturn.TabIndex = 5;
            // 
            // lblLogo
            // 
            this.lblLogo.AutoSize = true;
            this.lblLogo.Location = new System.Drawing.Point(766, 273);
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new System.Drawing.Size(59, 12);
            this.lblLogo.TabIndex = 4;
            this.lblLogo.Text = "开机LOGO";
            this.lblLogo.Visible = false;
            // 
            // lblPrivateCallAutoReturn
            // 
            this.lblPrivateCallAutoReturn.AutoSize = true;
            this.lblPrivateCallAutoReturn.Location = new System.Drawing.Point(20, 144);
            this.lblPrivateCallAutoReturn.Name = "lblPrivateCallAutoReturn";
            this.lblPrivateCallAutoReturn.Size = new System.Drawing.Size(101, 12);
            this.lblPrivateCallAutoReturn.TabIndex = 4;
            this.lblPrivateCallAutoReturn.Text = "私呼自动回绝时长";
            // 
            // cmbPriavteCallAutoReturn
            // 
            this.cmbPriavteCallAutoReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriavteCallAutoReturn.FormattingEnabled = true;
            this.cmbPriavteCallAutoReturn.Location = new System.Drawing.Point(134, 140);
            this.cmbPriavteCallAutoReturn.Name = "cmbPriavteCallAutoReturn";
            this.cmbPriavteCallAutoReturn.Size = new System.Drawing.Size(90, 20);
            this.cmbPriavteCallAutoReturn.TabIndex = 5;
            // 
            // mnsMain
            // 
            this.mnsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiProgram,
            this.tsmiAbout});
            this.mnsMain.Location = new System.Drawing.Point(0, 0);
            this.mnsMain.Name = "mnsMain";
            this.mnsMain.Size = new System.Drawing.Size(771, 25);
            this.mnsMain.TabIndex = 8;
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew,
            this.tsmiSave,
            this.tsmiOpen,
            this.toolStripSeparator1,
            this.tsmiPort,
            this.toolStripSeparator2,
            this.tsmiExit});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Size = new System.Drawing.Size(44, 21);
            this.tsmiFile.Text = "文件";
            // 
            // tsmiNew
            // 
            this.tsmiNew.Name = "tsmiNew";
            this.tsmiNew.Size = new System.Drawing.Size(100, 22);
            this.tsmiNew.Text = "新建";
            this.tsmiNew.Click += new System.EventHandler(this.tsmiNew_Click);
            // 
            // tsmiSave
            // 
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.Size = new System.Drawing.Size(100, 22);
            this.tsmiSave.Text = "保存";
            this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Size = new System.Drawing.Size(100, 22);
            this.tsmiOpen.Text = "打开";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(97, 6);
            // 
            // tsmiPort
            // 
            this.tsmiPort.Name = "tsmiPort";
            this.tsmiPort.Size = new System.Drawing.Size(100, 22);
            this.tsmiPort.Text = "端口";
            this.tsmiPort.Click += new System.EventHandler(this.tsmiPort_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(97, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(100, 22);
            this.tsmiExit.Text = "退出";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiProgram
            // 
            this.tsmiProgram.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRead,
            this.tsmiWrite,
            this.tsmiWriteGain,
            this.tsmiIntroScreen});
            this.tsmiProgram.Name = "tsmiProgram";
            this.tsmiProgram.Size = new System.Drawing.Size(44, 21);
            this.tsmiProgram.Text = "编程";
            // 
            // tsmiRead
            // 
            this.tsmiRead.Name = "tsmiRead";
            this.tsmiRead.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.tsmiRead.Size = new System.Drawing.Size(161, 22);
            this.tsmiRead.Text = "读参数";
            this.tsmiRead.Click += new System.EventHandler(this.tsmiRead_Click);
            // 
            // tsmiWrite
            // 
            this.tsmiWrite.Name = "tsmiWrite";
            this.tsmiWrite.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.tsmiWrite.Size = new System.Drawing.Size(161, 22);
            this.tsmiWrite.Text = "写参数";
            this.tsmiWrite.Click += new System.EventHandler(this.tsmiWrite_Click);
            // 
            // tsmiWriteGain
            // 
            this.tsmiWriteGain.Name = "tsmiWriteGain";
            this.tsmiWriteGain.Size = new System.Drawing.Size(161, 22);
            this.tsmiWriteGain.Text = "写增益";
            this.tsmiWriteGain.Visible = false;
            this.tsmiWriteGain.Click += new System.EventHandler(this.tsmiWriteGain_Click);
            // 
            // tsmiIntroScreen
            // 
            this.tsmiIntroScreen.Name = "tsmiIntroScreen";
            this.tsmiIntroScreen.Size = new System.Drawing.Size(161, 22);
            this.tsmiIntroScreen.Text = "开机画面";
            this.tsmiIntroScreen.Click += new System.EventHandler(this.tsmiIntroScreen_Click);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(44, 21);
            this.tsmiAbout.Text = "关于";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // sfdMain
            // 
            this.sfdMain.Filter = "参数文件(*.msb)|*.msb";
            // 
            // ofdMain
            // 
            this.ofdMain.Filter = "参数文件(*.msb)|*.msb";
            // 
            // grpMsg
            // 
            this.grpMsg.Controls.Add(this.btnClearAll);
            this.grpMsg.Controls.Add(this.dgvMsg);
            this.grpMsg.Location = new System.Drawing.Point(22, 270);
            this.grpMsg.Name = "grpMsg";
            this.grpMsg.Size = new System.Drawing.Size(729, 309);
            this.grpMsg.TabIndex = 9;
            this.grpMsg.TabStop = false;
            this.grpMsg.Text = "消息列表";
            // 
            // grpBasic
            // 
            this.grpBasic.Controls.Add(this.lblSpkGain);
            this.grpBasic.Controls.Add(this.lblMicGain);
            this.grpBasic.Controls.Add(this.nudMicGain);
            this.grpBasic.Controls.Add(this.nudSpkGain);
            this.grpBasic.Controls.Add(this.cmbKeyTone);
            this.grpBasic.Controls.Add(this.cmbBreathLamp);
            this.grpBasic.Controls.Add(this.lblKeyTone);
            this.grpBasic.Controls.Add(this.lblBreathLamp);
            this.grpBasic.Controls.Add(this.cmbPriavteCallAutoReturn);
            this.grpBasic.Controls.Add(this.cmbRadioTone);
            this.grpBasic.Controls.Add(this.cmbPocPlatform);
            this.grpBasic.Controls.Add(this.cmbTimbreType);
            this.grpBasic.Controls.Add(this.cmbNoOperationReturn);
            this.grpBasic.Controls.Add(this.lblPrivateCallAutoReturn);
            this.grpBasic.Controls.Add(this.lblPocPlatform);
            this.grpBasic.Controls.Add(this.lblRadioTone);
            this.grpBasic.Controls.Add(this.lblTimbreType);
            this.grpBasic.Controls.Add(this.lblBacklightMode);
            this.grpBasic.Controls.Add(this.lblNoOperationReturn);
            this.grpBasic.Controls.Add(this.cmbBacklightMode);
            this.grpBasic.Controls.Add(this.cmbTot);
            this.grpBasic.Controls.Add(this.lblKeyLockMode);
            this.grpBasic.Controls.Add(this.lblTot);
            this.grpBasic.Controls.Add(this.cmbKeyLockMode);
            this.grpBasic.Location = new System.Drawing.Point(22, 54);
            this.grpBasic.Name = "grpBasic";
            this.grpBasic.Size = new System.Drawing.Size(478, 210);
            this.grpBasic.TabIndex = 10;
            this.grpBasic.TabStop = false;
            this.grpBasic.Text = "基本设置";
            // 
            // lblSpkGain
            // 
            this.lblSpkGain.AutoSize = true;
            this.lblSpkGain.Location = new System.Drawing.Point(236, 146);
            this.lblSpkGain.Name = "lblSpkGain";
            this.lblSpkGain.Size = new System.Drawing.Size(95, 12);
            this.lblSpkGain.TabIndex = 13;
            this.lblSpkGain.Text = "喇叭增益(dB)";
            this.lblSpkGain.Visible = false;
            // 
            // lblMicGain
            // 
            this.lblMicGain.AutoSize = true;
            this.lblMicGain.Location = new System.Drawing.Point(236, 173);
            this.lblMicGain.Name = "lblMicGain";
            this.lblMicGain.Size = new System.Drawing.Size(95, 12);
            this.lblMicGain.TabIndex = 14;
            this.lblMicGain.Text = "麦克风增益(dB)";
            this.lblMicGain.Visible = false;
            // 
            // nudMicGain
            // 
            this.nudMicGain.DecimalPlaces = 2;
            this.nudMicGain.Label = null;
            this.nudMicGain.Location = new System.Drawing.Point(348, 169);
            this.nudMicGain.Name = "nudMicGain";
            this.nudMicGain.Postfix = null;
            this.nudMicGain.RealValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudMicGain.Size = new System.Drawing.Size(90, 21);
            this.nudMicGain.TabIndex = 11;
            this.nudMicGain.Visible = false;
            // 
            // nudSpkGain
            // 
            this.nudSpkGain.DecimalPlaces = 1;
            this.nudSpkGain.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudSpkGain.Label = null;
            this.nudSpkGain.Location = new System.Drawing.Point(348, 142);
            this.nudSpkGain.Name = "nudSpkGain";
            this.nudSpkGain.Postfix = null;
            this.nudSpkGain.RealValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudSpkGain.Size = new System.Drawing.Size(90, 21);
            this.nudSpkGain.TabIndex = 12;
            this.nudSpkGain.Visible = false;
            // 
            // cmbKeyTone
            // 
            this.cmbKeyTone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKeyTone.FormattingEnabled = true;
            this.cmbKeyTone.Location = new System.Drawing.Point(134, 32);
            this.cmbKeyTone.Name = "cmbKeyTone";
            this.cmbKeyTone.Size = new System.Drawing.Size(90, 20);
            this.cmbKeyTone.TabIndex = 10;
            // 
            // cmbBreathLamp
            // 
            this.cmbBreathLamp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBreathLamp.FormattingEnabled = true;
            this.cmbBreathLamp.Location = new System.Drawing.Point(134, 59);
            this.cmbBreathLamp.Name = "cmbBreathLamp";
            this.cmbBreathLamp.Size = new System.Drawing.Size(90, 20);
            this.cmbBreathLamp.TabIndex = 10;
            // 
            // lblKeyTone
            // 
            this.lblKeyTone.AutoSize = true;
            this.lblKeyTone.Location = new System.Drawing.Point(80, 36);
            this.lblKeyTone.Name = "lblKeyTone";
            this.lblKeyTone.Size = new System.Drawing.Size(41, 12);
            this.lblKeyTone.TabIndex = 9;
            this.lblKeyTone.Text = "按键音";
            // 
            // lblBreathLamp
            // 
            this.lblBreathLamp.AutoSize = true;
            this.lblBreathLamp.Location = new System.Drawing.Point(56, 63);
            this.lblBreathLamp.Name = "lblBreathLamp";
            this.lblBreathLamp.Size = new System.Drawing.Size(65, 12);
            this.lblBreathLamp.TabIndex = 8;
            this.lblBreathLamp.Text = "呼吸灯模式";
            // 
            // cmbRadioTone
            // 
            this.cmbRadioTone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRadioTone.FormattingEnabled = true;
            this.cmbRadioTone.Location = new System.Drawing.Point(348, 32);
            this.cmbRadioTone.Name = "cmbRadioTone";
            this.cmbRadioTone.Size = new System.Drawing.Size(90, 20);
            this.cmbRadioTone.TabIndex = 5;
            // 
            // cmbPocPlatform
            // 
            this.cmbPocPlatform.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPocPlatform.FormattingEnabled = true;
            this.cmbPocPlatform.Location = new System.Drawing.Point(348, 112);
            this.cmbPocPlatform.Name = "cmbPocPlatform";
            this.cmbPocPlatform.Size = new System.Drawing.Size(90, 20);
            this.cmbPocPlatform.TabIndex = 5;
            this.cmbPocPlatform.Visible = false;
            // 
            // cmbTimbreType
            // 
            this.cmbTimbreType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimbreType.FormattingEnabled = true;
            this.cmbTimbreType.Location = new System.Drawing.Point(348, 86);
            this.cmbTimbreType.Name = "cmbTimbreType";
            this.cmbTimbreType.Size = new System.Drawing.Size(90, 20);
            this.cmbTimbreType.TabIndex = 5;
            this.cmbTimbreType.Visible = false;
            // 
            // lblPocPlatform
            // 
            this.lblPocPlatform.AutoSize = true;
            this.lblPocPlatform.Location = new System.Drawing.Point(278, 116);
            this.lblPocPlatform.Name = "lblPocPlatform";
            this.lblPocPlatform.Size = new System.Drawing.Size(53, 12);
            this.lblPocPlatform.TabIndex = 4;
            this.lblPocPlatform.Text = "POC平台";
            this.lblPocPlatform.Visible = false;
            // 
            // lblRadioTone
            // 
            this.lblRadioTone.AutoSize = true;
            this.lblRadioTone.Location = new System.Drawing.Point(254, 36);
            this.lblRadioTone.Name = "lblRadioTone";
            this.lblRadioTone.Size = new System.Drawing.Size(77, 12);
            this.lblRadioTone.TabIndex = 4;
            this.lblRadioTone.Text = "收发提示音";
            // 
            // lblTimbreType
            // 
            this.lblTimbreType.AutoSize = true;
            this.lblTimbreType.Location = new System.Drawing.Point(278, 90);
            this.lblTimbreType.Name = "lblTimbreType";
            this.lblTimbreType.Size = new System.Drawing.Size(53, 12);
            this.lblTimbreType.TabIndex = 4;
            this.lblTimbreType.Text = "音色类型";
            this.lblTimbreType.Visible = false;
            // 
            // cmbTxDisable
            // 
            this.cmbTxDisable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTxDisable.FormattingEnabled = true;
            this.cmbTxDisable.Location = new System.Drawing.Point(838, 210);
            this.cmbTxDisable.Name = "cmbTxDisable";
            this.cmbTxDisable.Size = new System.Drawing.Size(121, 20);
            this.cmbTxDisable.TabIndex = 10;
            this.cmbTxDisable.Visible = false;
            // 
            // lblTxDisable
            // 
            this.lblTxDisable.AutoSize = true;
            this.lblTxDisable.Location = new System.Drawing.Point(772, 214);
            this.lblTxDisable.Name = "lblTxDisable";
            this.lblTxDisable.Size = new System.Drawing.Size(53, 12);
            this.lblTxDisable.TabIndex = 7;
            this.lblTxDisable.Text = "禁止发射";
            this.lblTxDisable.Visible = false;
            // 
            // cmbBrightness
            // 
            this.cmbBrightness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBrightness.FormattingEnabled = true;
            this.cmbBrightness.Location = new System.Drawing.Point(838, 183);
            this.cmbBrightness.Name = "cmbBrightness";
            this.cmbBrightness.Size = new System.Drawing.Size(121, 20);
            this.cmbBrightness.TabIndex = 5;
            this.cmbBrightness.Visible = false;
            // 
            // cmbScreenOffMode
            // 
            this.cmbScreenOffMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScreenOffMode.FormattingEnabled = true;
            this.cmbScreenOffMode.Location = new System.Drawing.Point(838, 156);
            this.cmbScreenOffMode.Name = "cmbScreenOffMode";
            this.cmbScreenOffMode.Size = new System.Drawing.Size(121, 20);
            this.cmbScreenOffMode.TabIndex = 5;
            this.cmbScreenOffMode.Visible = false;
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.Location = new System.Drawing.Point(756, 187);
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.Size = new System.Drawing.Size(65, 12);
            this.lblBrightness.TabIndex = 4;
            this.lblBrightness.Text = "屏幕亮度";
            this.lblBrightness.Visible = false;
            // 
            // lblScreenOffMode
            // 
            this.lblScreenOffMode.AutoSize = true;
            this.lblScreenOffMode.Location = new System.Drawing.Point(768, 160);
            this.lblScreenOffMode.Name = "lblScreenOffMode";
            this.lblScreenOffMode.Size = new System.Drawing.Size(53, 12);
            this.lblScreenOffMode.TabIndex = 4;
            this.lblScreenOffMode.Text = "待机方式";
            this.lblScreenOffMode.Visible = false;
            // 
            // tsrMain
            // 
            this.tsrMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnNew,
            this.tsbtnOpen,
            this.tsbtnSave,
            this.tsbtnPort,
            this.toolStripSeparator3,
            this.tsbtnRead,
            this.tsbtnWrite,
            this.toolStripSeparator4,
            this.tsbtnAbout});
            this.tsrMain.Location = new System.Drawing.Point(0, 25);
            this.tsrMain.Name = "tsrMain";
            this.tsrMain.Size = new System.Drawing.Size(771, 25);
            this.tsrMain.TabIndex = 14;
            this.tsrMain.Text = "toolStrip1";
            // 
            // tsbtnNew
            // 
            this.tsbtnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnNew.Image")));
            this.tsbtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnNew.Name = "tsbtnNew";
            this.tsbtnNew.Size = new System.Drawing.Size(23, 22);
            this.tsbtnNew.Text = "新建";
            this.tsbtnNew.Click += new System.EventHandler(this.tsmiNew_Click);
            // 
            // tsbtnOpen
            // 
            this.tsbtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnOpen.Image")));
            this.tsbtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnOpen.Name = "tsbtnOpen";
            this.tsbtnOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbtnOpen.Text = "打开";
            this.tsbtnOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsbtnSave
            // 
            this.tsbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSave.Image")));
            this.tsbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSave.Name = "tsbtnSave";
            this.tsbtnSave.Size = new System.Drawing.Size(23, 22);
            this.tsbtnSave.Text = "保存";
            this.tsbtnSave.ToolTipText = "保存";
            this.tsbtnSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // tsbtnPort
            // 
            this.tsbtnPort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPort.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPort.Image")));
            this.tsbtnPort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPort.Name = "tsbtnPort";
            this.tsbtnPort.Size = new System.Drawing.Size(23, 22);
            this.tsbtnPort.Text = "端口";
            this.tsbtnPort.Click += new System.EventHandler(this.tsmiPort_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnRead
            // 
            this.tsbtnRead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRead.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnRead.Image")));
            this.tsbtnRead.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRead.Name = "tsbtnRead";
            this.tsbtnRead.Size = new System.Drawing.Size(23, 22);
            this.tsbtnRead.Text = "读取";
            this.tsbtnRead.Click += new System.EventHandler(this.tsmiRead_Click);
            // 
            // tsbtnWrite
            // 
            this.tsbtnWrite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnWrite.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnWrite.Image")));
            this.tsbtnWrite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnWrite.Name = "tsbtnWrite";
            this.tsbtnWrite.Size = new System.Drawing.Size(23, 22);
            this.tsbtnWrite.Text = "写入";
            this.tsbtnWrite.Click += new System.EventHandler(this.tsmiWrite_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnAbout
            // 
            this.tsbtnAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAbout.Image")));
            this.tsbtnAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAbout.Name = "tsbtnAbout";
            this.tsbtnAbout.Size = new System.Drawing.Size(23, 22);
            this.tsbtnAbout.Text = "关于";
            this.tsbtnAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // ssrMain
            // 
            this.ssrMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slblComapny,
            this.slblPort});
            this.ssrMain.Location = new System.Drawing.Point(0, 607);
            this.ssrMain.Name = "ssrMain";
            this.ssrMain.Size = new System.Drawing.Size(771, 26);
            this.ssrMain.TabIndex = 15;
            this.ssrMain.Text = "statusStrip1";
            // 
            // slblComapny
            // 
            this.slblComapny.AutoSize = false;
            this.slblComapny.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.slblComapny.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.slblComapny.Name = "slblComapny";
            this.slblComapny.Size = new System.Drawing.Size(200, 21);
            this.slblComapny.Text = "公司名";
            // 
            // slblPort
            // 
            this.slblPort.AutoSize = false;
            this.slblPort.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.slblPort.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.slblPort.Name = "slblPort";
            this.slblPort.Size = new System.Drawing.Size(100, 21);
            this.slblPort.Text = "端口：";
            // 
            // tmrDetectPort
            // 
            this.tmrDetectPort.Interval = 1000;
            this.tmrDetectPort.Tick += new System.EventHandler(this.tmrDetectPort_Tick);
            // 
            // grpAccount
            // 
            this.grpAccount.Controls.Add(this.lblPwd);
            this.grpAccount.Controls.Add(this.lblAccountNumber);
            this.grpAccount.Controls.Add(this.lblIp);
            this.grpAccount.Controls.Add(this.txtAccountPassword);
            this.grpAccount.Controls.Add(this.txtAccountNumber);
            this.grpAccount.Controls.Add(this.txtIp);
            this.grpAccount.Location = new System.Drawing.Point(521, 145);
            this.grpAccount.Name = "grpAccount";
            this.grpAccount.Size = new System.Drawing.Size(227, 119);
            this.grpAccount.TabIndex = 17;
            this.grpAccount.TabStop = false;
            this.grpAccount.Text = "账号设置";
            // 
            // lblPwd
            // 
            this.lblPwd.AutoSize = true;
            this.lblPwd.Location = new System.Drawing.Point(34, 83);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(29, 12);
            this.lblPwd.TabIndex = 4;
            this.lblPwd.Text = "密码";
            // 
            // lblAccountNumber
            // 
            this.lblAccountNumber.AutoSize = true;
            this.lblAccountNumber.Location = new System.Drawing.Point(34, 56);
            this.lblAccountNumber.Name = "lblAccountNumber";
            this.lblAccountNumber.Size = new System.Drawing.Size(29, 12);
            this.lblAccountNumber.TabIndex = 2;
            this.lblAccountNumber.Text = "账号";
            // 
            // lblIp
            // 
            this.lblIp.AutoSize = true;
            this.lblIp.Location = new System.Drawing.Point(46, 29);
            this.lblIp.Name = "lblIp";
            this.lblIp.Size = new System.Drawing.Size(17, 12);
            this.lblIp.TabIndex = 0;
            this.lblIp.Text = "IP";
            // 
            // txtAccountPassword
            // 
            this.txtAccountPassword.InputString = null;
            this.txtAccountPassword.Location = new System.Drawing.Point(76, 79);
            this.txtAccountPassword.MaxByteLength = 0;
            this.txtAccountPassword.Name = "txtAccountPassword";
            this.txtAccountPassword.Size = new System.Drawing.Size(116, 21);
            this.txtAccountPassword.TabIndex = 5;
            // 
            // txtAccountNumber
            // 
            this.txtAccountNumber.InputString = null;
            this.txtAccountNumber.Location = new System.Drawing.Point(76, 52);
            this.txtAccountNumber.MaxByteLength = 0;
            this.txtAccountNumber.Name = "txtAccountNumber";
            this.txtAccountNumber.Size = new System.Drawing.Size(116, 21);
            this.txtAccountNumber.TabIndex = 3;
            // 
            // txtIp
            // 
            this.txtIp.InputString = null;
            this.txtIp.Location = new System.Drawing.Point(76, 25);
            this.txtIp.MaxByteLength = 0;
            this.txtIp.Name = "txtIp";
            this.txtIp.Size = new System.Drawing.Size(116, 21);
            this.txtIp.TabIndex = 1;
            this.txtIp.Leave += new System.EventHandler(this.txtIp_Leave);
            // 
            // grpPrgPwd
            // 
            this.grpPrgPwd.Controls.Add(this.chkPrgPwdSwitch);
            this.grpPrgPwd.Controls.Add(this.lblPrgPwd);
            this.grpPrgPwd.Controls.Add(this.txtPrgPwd);
            this.grpPrgPwd.Location = new System.Drawing.Point(521, 54);
            this.grpPrgPwd.Name = "grpPrgPwd";
            this.grpPrgPwd.Size = new System.Drawing.Size(227, 84);
            this.grpPrgPwd.TabIndex = 16;
            this.grpPrgPwd.TabStop = false;
            this.grpPrgPwd.Text = "编程密码";
            // 
            // chkPrgPwdSwitch
            // 
            this.chkPrgPwdSwitch.AutoSize = true;
            this.chkPrgPwdSwitch.Location = new System.Drawing.Point(76, 25);
            this.chkPrgPwdSwitch.Name = "chkPrgPwdSwitch";
            this.chkPrgPwdSwitch.Size = new System.Drawing.Size(72, 16);
            this.chkPrgPwdSwitch.TabIndex = 0;
            this.chkPrgPwdSwitch.Text = "启用密码";
            this.chkPrgPwdSwitch.UseVisualStyleBackColor = true;
            // 
            // lblPrgPwd
            // 
            this.lblPrgPwd.AutoSize = true;
            this.lblPrgPwd.Location = new System.Drawing.Point(34, 54);
            this.lblPrgPwd.Name = "lblPrgPwd";
            this.lblPrgPwd.Size = new System.Drawing.Size(29, 12);
            this.lblPrgPwd.TabIndex = 1;
            this.lblPrgPwd.Text = "密码";
            // 
            // txtPrgPwd
            // 
            this.txtPrgPwd.InputString = null;
            this.txtPrgPwd.Location = new System.Drawing.Point(76, 50);
            this.txtPrgPwd.MaxByteLength = 0;
            this.txtPrgPwd.Name = "txtPrgPwd";
            this.txtPrgPwd.PasswordChar = '*';
            this.txtPrgPwd.Size = new System.Drawing.Size(116, 21);
            this.txtPrgPwd.TabIndex = 2;
            // 
            // txtLogo
            // 
            this.txtLogo.InputString = null;
            this.txtLogo.Location = new System.Drawing.Point(838, 268);
            this.txtLogo.MaxByteLength = 0;
            this.txtLogo.Name = "txtLogo";
            this.txtLogo.Size = new System.Drawing.Size(121, 21);
            this.txtLogo.TabIndex = 6;
            this.txtLogo.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(771, 633);
            this.Controls.Add(this.grpAccount);
            this.Controls.Add(this.ssrMain);
            this.Controls.Add(this.tsrMain);
            this.Controls.Add(this.grpPrgPwd);
            this.Controls.Add(this.cmbTxDisable);
            this.Controls.Add(this.grpBasic);
            this.Controls.Add(this.chkKeyTone);
            this.Controls.Add(this.grpMsg);
            this.Controls.Add(this.chkRadioTone);
            this.Controls.Add(this.chkTxDisable);
            this.Controls.Add(this.mnsMain);
            this.Controls.Add(this.chkBreathLamp);
            this.Controls.Add(this.chkGps);
            this.Controls.Add(this.txtLogo);
            this.Controls.Add(this.cmbScreenOffMode);
            this.Controls.Add(this.lblScreenOffMode);
            this.Controls.Add(this.lblTxDisable);
            this.Controls.Add(this.cmbVoicePrompt);
            this.Controls.Add(this.lblBrightness);
            this.Controls.Add(this.lblVoicePrompt);
            this.Controls.Add(this.lblLogo);
            this.Controls.Add(this.cmbBrightness);
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "公网对讲机";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMsg)).EndInit();
            this.mnsMain.ResumeLayout(false);
            this.mnsMain.PerformLayout();
            this.grpMsg.ResumeLayout(false);
            this.grpBasic.ResumeLayout(false);
            this.grpBasic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMicGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpkGain)).EndInit();
            this.tsrMain.ResumeLayout(false);
            this.tsrMain.PerformLayout();
            this.ssrMain.ResumeLayout(false);
            this.ssrMain.PerformLayout();
            this.grpAccount.ResumeLayout(false);
            this.grpAccount.PerformLayout();
            this.grpPrgPwd.ResumeLayout(false);
            this.grpPrgPwd.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
