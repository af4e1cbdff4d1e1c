/*
 * Lets the user pick a serial port from those present and a baud rate from a fixed list. OK stores
 * them in MainForm.CurCom and MainForm.CurCbr and in the Setup section of SerialConfig; Cancel
 * changes nothing.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

using IniFiles;

namespace PublicRadio
{
    ///<summary>Chooses the serial port and baud rate, and saves them for the next start</summary>
    public class ComForm : Form
    {
        private static readonly int[] BAUD_RATES = new int[] { 9600, 19200, 38400, 57600, 115200 };

        private Label lblPort;
        private ComboBox cmbPort;
        private Label lblBaudRate;
        private ComboBox cmbBaudRate;
        private Button btnOk;
        private Button btnCancel;

        private void InitializeComponent()
        {
            lblPort = new System.Windows.Forms.Label();
            cmbPort = new System.Windows.Forms.ComboBox();
            lblBaudRate = new System.Windows.Forms.Label();
            cmbBaudRate = new System.Windows.Forms.ComboBox();
            btnOk = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            SuspendLayout();

            lblPort.Location = new System.Drawing.Point(12, 16);
            lblPort.Name = "lblPort";
            lblPort.Size = new System.Drawing.Size(60, 21);
            lblPort.Text = "端口";
            lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            cmbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPort.Location = new System.Drawing.Point(78, 16);
            cmbPort.Name = "cmbPort";
            cmbPort.Size = new System.Drawing.Size(150, 20);
            cmbPort.TabIndex = 0;

            lblBaudRate.Location = new System.Drawing.Point(12, 44);
            lblBaudRate.Name = "lblBaudRate";
            lblBaudRate.Size = new System.Drawing.Size(60, 21);
            lblBaudRate.Text = "波特率";
            lblBaudRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbBaudRate.Location = new System.Drawing.Point(78, 44);
            cmbBaudRate.Name = "cmbBaudRate";
            cmbBaudRate.Size = new System.Drawing.Size(150, 20);
            cmbBaudRate.TabIndex = 1;

            btnOk.Location = new System.Drawing.Point(72, 78);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 2;
            btnOk.Text = "确定";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new System.EventHandler(btnOk_Click);

            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(153, 78);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;

            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 113);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOk);
            this.Controls.Add(cmbBaudRate);
            this.Controls.Add(lblBaudRate);
            this.Controls.Add(cmbPort);
            this.Controls.Add(lblPort);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "端口";
            this.Load += new System.EventHandler(ComForm_Load);
            this.ResumeLayout(false);
        }

        public ComForm()
        {
            InitializeComponent();
        }

        private void ComForm_Load(object sender, EventArgs e)
        {
            cmbPort.Items.AddRange(SerialPort.GetPortNames());
            cmbPort.SelectedItem = MainForm.CurCom;
            foreach (int rate in BAUD_RATES)
            {
                cmbBaudRate.Items.Add(rate);
            }
            // Items are boxed ints, so selecting by the int CurCbr matches by value.
            cmbBaudRate.SelectedItem = MainForm.CurCbr;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With nothing chosen, the old port stays in memory and in the settings file.
            if (cmbPort.SelectedItem != null)
            {
                MainForm.CurCom = cmbPort.SelectedItem.ToString();
                SerialConfig.WriteString("Setup", "LastComPort", MainForm.CurCom);
            }
            if (cmbBaudRate.SelectedItem != null)
            {
                // The cast holds because only ints were added as items.
                MainForm.CurCbr = (int)cmbBaudRate.SelectedItem;
                SerialConfig.WriteInt("Setup", "LastBaudRate", MainForm.CurCbr);
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
