/*
 * Takes a password limited to the characters of RadioHelper.SZ_PWD. OK hands the text to
 * RadioHelper.SetCurrentPassword and closes with OK, while Cancel passes nothing on.
 */
using System;
using System.Windows.Forms;

using Device.Core;

namespace PublicRadio
{
    ///<summary>Asks for the password that unlocks the gain settings</summary>
    public class PasswordForm : Form
    {
        private SG.SGTextBox txtPwd;
        private Button btnOk;
        private Button btnCancel;

        private void InitializeComponent()
        {
            txtPwd = new SG.SGTextBox();
            btnOk = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            SuspendLayout();

            txtPwd.InputString = RadioHelper.SZ_PWD;
            txtPwd.Location = new System.Drawing.Point(12, 16);
            txtPwd.Name = "txtPwd";
            txtPwd.PasswordChar = '*';
            txtPwd.Size = new System.Drawing.Size(236, 21);
            txtPwd.TabIndex = 0;

            btnOk.Location = new System.Drawing.Point(92, 50);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "确定";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new System.EventHandler(btnOk_Click);

            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(173, 50);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;

            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(260, 85);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOk);
            this.Controls.Add(txtPwd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordForm";
            this.Text = "密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public PasswordForm()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            RadioHelper.SetCurrentPassword(txtPwd.Text);
            this.DialogResult = DialogResult.OK;
        }
    }
}
