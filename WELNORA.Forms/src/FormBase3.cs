/*
 * Links a serial connection band to a mediator that is created when the form loads. The serial
 * module's connect and disconnect requests open or close that mediator. The mediator reports
 * connection state to the serial module and to ConnectState. ConnectState records that state and,
 * depending on the status message, gives every registered module the mediator or takes it away.
 * Menu handlers switch the language, close the window and show the about dialog.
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
    /// <summary>
    /// Base of the test rig window (TESTForm1): the menu and the serial module band of FormBase1
    /// and FormBase2, without the drive status strip. A connect hands the mediator to every
    /// registered module, a disconnect takes it back.
    /// </summary>
    public partial class FormBase3 : FormBase
    {
        public FormBase3()
        {
            InitializeComponent();
            serialModule1.Callback += serialModule1_Callback;
        }

        protected virtual void ShowMessage(object sender, EventArgs e)
        {
        }

        protected virtual void InitConnectThread()
        {
        }

        /// <summary>
        /// As in FormBase1: Tag holds the FullName setting, the key into Driver.Infos, and the
        /// saved language is applied.
        /// </summary>
        protected virtual void InitFormBaseText()
        {
            Tag = GlobalHelper.ReadSettings("FullName");
            // Tag is assigned on the line above because this line reads it as the key.
            Text = GlobalHelper.ReadSettings("FormText") + DriverManage.Driver.Infos[Tag.ToString()].SoftwareNo;
            bool chinese = GlobalHelper.ReadSettings("Language") == "textcn";
            // Replays the menu click with the matching item, so the check marks, the stored
            // setting and the control texts all follow the saved language. Any value other than
            // textcn selects English.
            中文ToolStripMenuItem_Click(chinese ? 中文ToolStripMenuItem : englishToolStripMenuItem, EventArgs.Empty);
        }

        private void FormBase_Load(object sender, EventArgs e)
        {
            mediator = Mediator.CreateInstance();
            mediator.ObserverStateHandler += serialModule1.ConnectState;
            // The serial module is subscribed before this form, so it handles each state change
            // first.
            mediator.ObserverStateHandler += ConnectState;
            // Only modules already in Modules when Load runs are subscribed to work-type changes.
            foreach (ModuleBase m in Modules.Values)
            {
                mediator.ObserverWorkTypeHandler += m.CallbackEnable;
            }
        }

        private void serialModule1_Callback(object sender, EventArgs e)
        {
            // e must be a SerialEventArgs, because any other type leaves args null.
            SerialEventArgs args = e as SerialEventArgs;
            if (args.OperateType == OperateType.Connect)
                mediator.Open();
            else if (args.OperateType == OperateType.Disconnect)
                mediator.Close();
        }

        private void ConnectState(MediatorEventArgs args)
        {
            // The state is recorded for every report, before the message text decides anything
            // else.
            PublicInfo.SerialState = args.State;
            // Matching is on the exact message text, so any other message changes only
            // SerialState. 通讯失败 is shown through BeginInvoke, which queues it on the form's
            // thread.
            if (args.State && args.Message == "通讯成功")
                SetModuleMediator(mediator);
            else if (!args.State && args.Message == "串口已断开")
                SetModuleMediator(null);
            else if (args.State && args.Message == "通讯失败")
                BeginInvoke(new Action(() => ShowMessage(this, new MessageArgs(args.Message))));
        }

        /// <summary>
        /// A null mediator detaches every registered module after 串口已断开.
        /// </summary>
        private void SetModuleMediator(AbstractMediator mediator)
        {
            foreach (ModuleBase m in Modules.Values)
            {
                m.SetMediator(mediator);
            }
        }

        private void 中文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both language items share this handler, so any sender other than the Chinese item
            // means English.
            bool chinese = sender == 中文ToolStripMenuItem;
            GlobalHelper.WriteSettings("Language", chinese ? "textcn" : "texten");
            中文ToolStripMenuItem.Checked = chinese;
            englishToolStripMenuItem.Checked = !chinese;
            LanguageHelper.ForeachAllControls(this);
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            new AboutDialog().ShowDialog();
        }
    }
}
