/*
 * Lets the user choose an opening-screen image and write it to the radio. The chosen path and the
 * "write opening screen" flag live in RadioHelper's static fields. Load reads them into the
 * controls, Browse updates the path at once, and FormClosing stores both values back. Write opens
 * CommPrgForm in write mode, limited to the one address range that holds the opening screen, so
 * the choices last only while the program runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using PublicRadio;
using Device.Core;

namespace DMR
{
    ///<summary>オープニング画面書き込み画面</summary>
    public class IntroScreenForm : Form
    {
        ///<summary>注記の名前</summary>
        public const string SZ_NOTE_NAME = "Note";

        #region デザイナ

        ///<summary>必要なデザイナ変数</summary>
        private System.ComponentModel.IContainer components;

        #region コントロール

        private CheckBox chkWriteIntroScreen;
        private Button btnBrowse;
        private TextBox txtIntroScreen;
        private Label lblIntroScreen;
        private Button btnWrite;
        private TextBox txtNote;

        #endregion

        ///<summary>注記</summary>
        public static string SZ_NOTE;

        #region Dispose
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// The Write button's enabled state is not set here; IntroScreenForm_Load sets it once the
        /// saved path is known.
        /// </summary>
        private void InitializeComponent()
        {
            chkWriteIntroScreen = new System.Windows.Forms.CheckBox();
            btnBrowse = new System.Windows.Forms.Button();
            txtIntroScreen = new System.Windows.Forms.TextBox();
            lblIntroScreen = new System.Windows.Forms.Label();
            btnWrite = new System.Windows.Forms.Button();
            txtNote = new System.Windows.Forms.TextBox();
            SuspendLayout();
            
            chkWriteIntroScreen.AutoSize = true;
            chkWriteIntroScreen.Location = new System.Drawing.Point(134, 33);
            chkWriteIntroScreen.Name = "chkWriteIntroScreen";
            chkWriteIntroScreen.Size = new System.Drawing.Size(114, 16);
            chkWriteIntroScreen.TabIndex = 0;
            chkWriteIntroScreen.Text = "Write opening screen";
            chkWriteIntroScreen.UseVisualStyleBackColor = true;
            
            btnBrowse.Location = new System.Drawing.Point(462, 65);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new System.Drawing.Size(75, 23);
            btnBrowse.TabIndex = 1;
            btnBrowse.Text = "Browse";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += new System.EventHandler(btnBrowse_Click);
            
            txtIntroScreen.Location = new System.Drawing.Point(134, 67);
            txtIntroScreen.Name = "txtIntroScreen";
            txtIntroScreen.ReadOnly = true;
            txtIntroScreen.Size = new System.Drawing.Size(310, 21);
            txtIntroScreen.TabIndex = 2;
            
            lblIntroScreen.Location = new System.Drawing.Point(17, 67);
            lblIntroScreen.Name = "lblIntroScreen";
            lblIntroScreen.Size = new System.Drawing.Size(111, 21);
            lblIntroScreen.TabIndex = 3;
            lblIntroScreen.Text = "Opening picture";
            lblIntroScreen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            
            btnWrite.Location = new System.Drawing.Point(462, 94);
            btnWrite.Name = "btnWrite";
            btnWrite.Size = new System.Drawing.Size(75, 23);
            btnWrite.TabIndex = 4;
            btnWrite.Text = "Write";
            btnWrite.UseVisualStyleBackColor = true;
            btnWrite.Click += new System.EventHandler(btnWrite_Click);
            
            txtNote.Location = new System.Drawing.Point(76, 100);
            txtNote.Multiline = true;
            txtNote.Name = "txtNote";
            txtNote.ReadOnly = true;
            txtNote.Size = new System.Drawing.Size(367, 63);
            txtNote.TabIndex = 5;
            txtNote.Text = "Note:";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 172);
            this.Controls.Add(txtNote);
            this.Controls.Add(btnWrite);
            this.Controls.Add(lblIntroScreen);
            this.Controls.Add(txtIntroScreen);
            this.Controls.Add(btnBrowse);
            this.Controls.Add(chkWriteIntroScreen);
            this.Name = "IntroScreenForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Write opening screen";
            this.Load += new System.EventHandler(IntroScreenForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(IntroScreenForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// コンストラクト
        /// </summary>
        public IntroScreenForm()
        {
            InitializeComponent();
        }

        #region イベント

        /// <summary>
        /// The picked path goes into RadioHelper at once rather than waiting for FormClosing, and
        /// only a confirmed pick enables Write; cancelling leaves the earlier path and button state
        /// unchanged.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "256pxl*364pxl bmp(*.bmp)|*.bmp|Both jpg(*.jpg, *.jpeg)|*.jpg;*.jpeg";

            if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName != null)
            { 
                txtIntroScreen.Text = dialog.FileName;
                RadioHelper.SetIntroScreenPath(txtIntroScreen.Text);
                btnWrite.Enabled = true;
            }
            dialog.Dispose();
        }

        private void IntroScreenForm_Load(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            // The note is built from DeviceInfo's width and height each time the form loads, so it
            // follows the current device rather than fixed numbers.
            sb.AppendFormat("Opening screen size is {0} (width) * {1} (height)", DeviceInfo.IntroScreenWidth, DeviceInfo.IntroScreenHeight); 
            sb.Append("Screen supports 65,536 colors, so setting can be carried out by reading color palette");

            txtNote.Text = sb.ToString();

            chkWriteIntroScreen.Checked = RadioHelper.GetWriteIntroScreen();
            txtIntroScreen.Text = RadioHelper.GetIntroScreenPath();
            // With no saved path, for example the empty string set by RadioHelper's static
            // constructor, Write stays disabled until Browse picks a file.
            btnWrite.Enabled = !string.IsNullOrEmpty(txtIntroScreen.Text);
        }

        private void IntroScreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both values are written on every close, whether or not they changed, so the next
            // IntroScreenForm opens with them.
            RadioHelper.SetWriteIntroScreen(chkWriteIntroScreen.Checked);
            RadioHelper.SetIntroScreenPath(txtIntroScreen.Text);
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            CommPrgForm form = new CommPrgForm();
            form.StartPosition = FormStartPosition.CenterParent;
            // IsRead false selects writing, and OnlyIntroScreen together with the single start/end
            // pair below keeps the transfer to the picture area.
            form.IsRead = false;
            form.OnlyIntroScreen = true;

            // The opening screen is written from ADDR_INTROSCREEN; the end address is that start plus
            // the device's picture data size, so both lists must stay paired entry for entry.
            form.START_ADDR.AddRange(new int[] {MainForm.ADDR_INTROSCREEN});
            form.END_ADDR.AddRange(new int[] {MainForm.ADDR_INTROSCREEN + DeviceInfo.GetIntroScreenDataSize()});

            // Modal, so this form waits until the transfer dialog closes before disposing it.
            form.ShowDialog();
            form.Dispose();
        }
        #endregion
    }
}
