/*
 * Fills the name and version labels from the entry assembly. When GetEntryAssembly returns null,
 * as it does under an unmanaged host, it falls back to the assembly containing this dialog.
 */
using System.Reflection;
using System.Windows.Forms;

namespace WELNORA.Dialogs
{
    /// <summary>
    /// 关于：显示程序名称和版本（取自启动程序集）
    /// </summary>
    public partial class AboutDialog : Form
    {
        public AboutDialog()
        {
            InitializeComponent();
            AssemblyName name = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
            lblName.Text = name.Name;
            lblVersion.Text = "版本 " + name.Version;
        }
    }
}
