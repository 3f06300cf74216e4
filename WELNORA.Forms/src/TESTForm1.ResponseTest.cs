using System.Windows.Forms;

namespace WELNORA.Forms
{
    public partial class TESTForm1
    {
        /// <summary>
        /// Opens the response time test of the clicked button (btnDRTest1 acceleration, btnDRTest2
        /// deceleration), wired to the scope like the torque and positioning tests.
        /// </summary>
        private void ShowForm(Button btn, string SaveName)
        {
            frm = new DRTestForm(btn.Text, btn.Name == btnDRTest1.Name);
            frm.ExportPath = SaveName;

            frm.Callback += scopeModule_NEW11.Controller;
            frm.Callback += Controller;
            this.scopeModule_NEW11.Callback = null;
            this.scopeModule_NEW11.Callback += frm.Controller;

            frm.Show();
        }
    }
}
