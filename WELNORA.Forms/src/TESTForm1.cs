/*
 * Hosts the servo test bench: a motion panel, a scope panel and a message log, plus buttons that
 * each open a test window. The constructor cross-wires the module callbacks so motion and scope
 * events reach each other's Controller and the log. Each test button reads and saves a shared
 * export folder in Setup.ini before opening its window. The torque and positioning tests re-route
 * all scope events to the window they open.
 */
using System;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Dialogs;
using WELNORA.Models;
using WELNORA.Module;

namespace WELNORA.Forms
{
    public partial class TESTForm1 : FormBase3
    {
        /// <summary>
        /// Application base directory; it locates Setup.ini and is the default export folder when
        /// none is stored.
        /// </summary>
        private string BasePath;
        private DRTestForm frm;

        public TESTForm1()
        {
            BasePath = AppDomain.CurrentDomain.BaseDirectory;
            components = null;

            // Must run before the wiring below, because the module fields are created here.
            InitializeComponent();

            this.Callback += ShowMessage;

            this.scopeModule_NEW11.Callback += new EventHandler(ShowMessage);
            this.motionModule1.Callback += new EventHandler(ShowMessage);

            // Registers the modules by their designer names so the base form can find them by key.
            this.Modules.Add("motionModule1", motionModule1);
            this.Modules.Add("scopeModule_NEW11", scopeModule_NEW11);
            this.Modules.Add("messageModule1", messageModule1);

            // The cross-wiring lets each module drive the other through its Controller.
            this.motionModule1.Callback += scopeModule_NEW11.Controller;
            this.scopeModule_NEW11.Callback += motionModule1.Controller;

            InitConnectThread();
            InitFormBaseText();

            // Modules start only after every subscription exists, so no early event goes unheard.
            scopeModule_NEW11.StartModule();
            motionModule1.StartModule();
        }

        protected override void ShowMessage(object sender, EventArgs e)
        {
            // BeginInvoke posts the write to the UI thread without waiting, so module callbacks
            // can log from any thread.
            this.BeginInvoke(new Action(() => messageModule1.ShowMessage(sender, e)));
        }
        #region 初始化连接线程
        protected override void InitConnectThread()
        {
        }
        #endregion

        private void TESTForm1_FormClosed(object sender, FormClosedEventArgs e)
        {
            motionModule1.CloseModule();
        }

        private void motionModule1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared by the acceleration and deceleration buttons; the clicked Button is passed on so
        /// ShowForm can tell which test was asked for.
        /// </summary>
        private void btnDRTest_Click(object sender, EventArgs e)
        {
            IniFileHelper ini = new IniFileHelper(BasePath + "Setup.ini");
            // Reads the stored folder, falling back to BasePath when the key is absent.
            folderBrowserDialog1.SelectedPath = ini.ReadString("TASK", "ExportPath", BasePath);
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                Button btn = sender as Button;

                // One trailing separator is kept so file names can be appended directly (the dialog
                // may hand back the stored path with its separator); the same form is stored in
                // Setup.ini.
                string SaveName = folderBrowserDialog1.SelectedPath.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;

                ini.WriteString("TASK", "ExportPath", SaveName);

                ShowForm(btn, SaveName);
                
            }
        }

        private void Controller(object obj, EventArgs e)
        {
            // Events that are not MessageArgs are ignored.
            MessageArgs msg = e as MessageArgs;
            if (msg != null)
            {
                if (msg.Message == "退出")
                {
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            IniFileHelper ini = new IniFileHelper(BasePath + "Setup.ini");
            folderBrowserDialog1.SelectedPath = ini.ReadString("TASK", "ExportPath", BasePath);
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // The window title is the same caption as the button that opens it.
                TRTestForm_Servo frm = new TRTestForm_Servo("转矩输出测试", true);
                // Example: "D:\out\" trims to "D:\out" and becomes "D:\out\" again.
                frm.ExportPath = folderBrowserDialog1.SelectedPath.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                ini.WriteString("TASK", "ExportPath", frm.ExportPath);

                frm.Callback += scopeModule_NEW11.Controller;
                frm.Callback += Controller;
                // Clearing the delegate drops the constructor's subscriptions (ShowMessage and
                // motionModule1.Controller), so scope events then reach only this test window.
                this.scopeModule_NEW11.Callback = null;
                this.scopeModule_NEW11.Callback += frm.Controller;

                frm.Show();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            IniFileHelper ini = new IniFileHelper(BasePath + "Setup.ini");
            folderBrowserDialog1.SelectedPath = ini.ReadString("TASK", "ExportPath", BasePath);
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                PRTestForm frm = new PRTestForm("定位精度测试", true);
                frm.ExportPath = folderBrowserDialog1.SelectedPath.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                ini.WriteString("TASK", "ExportPath", frm.ExportPath);

                frm.Callback += scopeModule_NEW11.Controller;
                frm.Callback += Controller;
                // As with the torque test, scope events go only to this window from here on.
                this.scopeModule_NEW11.Callback = null;
                this.scopeModule_NEW11.Callback += frm.Controller;

                frm.Show();
            }
        }
    }
}
