using System;
using System.Windows.Forms;
using WELNORA.Common;

namespace WELNORA.Forms
{
    /// <summary>
    /// Password check in front of the tuning tab and the parameter manager. Only an entry equal
    /// to the "Password" setting returns OK; none is shipped, and an empty entry never matches.
    /// Every other way out (Cancel, closing the window) returns Cancel, which is what keeps
    /// FormBase1's tab guard locked.
    /// </summary>
    public partial class PasswordForm : Form
    {
        public PasswordForm()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string password = GlobalHelper.ReadSettings("Password");
            if (txtPassword.Text != "" && txtPassword.Text == password)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show("密码错误！");
            txtPassword.Clear();
        }
    }
}
