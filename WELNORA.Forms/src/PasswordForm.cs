using System;
using System.Windows.Forms;

namespace WELNORA.Forms
{
    /// <summary>
    /// Password check in front of the tuning tab and the parameter manager. The password is not
    /// shipped, and no setting or file may supply one, so every entry is refused. Every way out
    /// (Cancel, closing the window) returns Cancel, which is what keeps FormBase1's tab guard locked.
    /// </summary>
    public partial class PasswordForm : Form
    {
        public PasswordForm()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            MessageBox.Show("密码错误！");
            txtPassword.Clear();
        }
    }
}
