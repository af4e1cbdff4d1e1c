/*
 * Shows the assembly's name and version, read through reflection, with an OK button that closes
 * the dialog.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace SG.About
{
    ///<summary>The program's name and version</summary>
    public class AboutForm : Form
    {
        private Label lblProduct;
        private Button btnOk;

        private void InitializeComponent()
        {
            lblProduct = new System.Windows.Forms.Label();
            btnOk = new System.Windows.Forms.Button();
            SuspendLayout();

            AssemblyName name = typeof(AboutForm).Assembly.GetName();
            lblProduct.Location = new System.Drawing.Point(12, 20);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new System.Drawing.Size(260, 21);
            lblProduct.Text = string.Format("{0} {1}", name.Name, name.Version);
            lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(104, 56);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.Text = "确定";
            btnOk.UseVisualStyleBackColor = true;

            this.AcceptButton = btnOk;
            this.ClientSize = new System.Drawing.Size(284, 92);
            this.Controls.Add(btnOk);
            this.Controls.Add(lblProduct);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.Text = "关于";
            this.ResumeLayout(false);
        }

        public AboutForm()
        {
            InitializeComponent();
        }
    }
}
