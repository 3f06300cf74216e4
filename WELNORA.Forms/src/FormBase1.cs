/*
 * Main window base for a drive over a serial mediator link. On load it builds the mediator, hooks
 * its state events to this form, the serial module and every module, and routes each switch
 * control's events to a read-modify-write of one register bit field. Connection events set the
 * shared State flag, which gates the background refresh loop and the switch handler. State is also
 * cleared whenever a read throws. The window Tag, set from the FullName setting, is the key into
 * Driver.Infos for every register address, so it must be set before any status label is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Controls;
using WELNORA.Dialogs;
using WELNORA.Models;
using WELNORA.Module;

namespace WELNORA.Forms
{
    public partial class FormBase1 : FormBase
    {
        private ToolStripStatusLabel txtVersionNo;
        private ToolStripStatusLabel txtDriverType;
        private ToolStripStatusLabel txtDriverModel;
        private ToolStripMenuItem tsmiExit;
        private ToolStripMenuItem tsmiEdit;
        private ToolStripMenuItem tsmiView;
        private ToolStripMenuItem tsmiTool;
        private ToolStripMenuItem tsmiHelp;
        private ToolStripMenuItem tsmiExplain;
        private ToolStripMenuItem tsmiAbout;
        private SerialModule serialModule1;
        private TableLayoutPanel tableLayoutPanel11;
        private ToolStripStatusLabel txtBusVoltage;
        private Panel panel11;
        protected ToolStripMenuItem tsmiFile;
        protected Button btnClearFlashFlag;
        protected Button btnReadEEPROMFlag;
        protected Button btnSaveFlashFlag;
        protected Button btnUpdateProgram;
        protected StatusStrip statusStrip1;
        protected MenuStrip menuStrip1;
        protected ToolStripMenuItem tsmiOpen;
        protected ToolStripMenuItem tsmiSave;
        private ToolStripMenuItem tsmiSaveAs;
        protected TableLayoutPanel tableLayoutPanel21;
        protected Button btnUpdateFlag;
        private Panel panel21;
        private Panel panel61;
        private Panel panel51;
        private Panel panel41;
        private Panel panel31;
        protected ToolStripStatusLabel txtReportSpeed;
        protected ToolStripStatusLabel txtGivenSpeed;
        private Panel panel888;
        private Panel panel777;
        private Panel panel666;
        private Panel panel555;
        private Panel panel444;
        private Panel panel333;
        private Panel panel222;
        private Panel panel111;
        protected SwitchControl swtichControl6;
        protected SwitchControl swtichControl5;
        protected SwitchControl swtichControl4;
        protected SwitchControl swtichControl3;
        protected SwitchControl swtichControl2;
        protected SwitchControl swtichControl1;
        protected SwitchControl switchControl2;
        protected SwitchControl switchControl1;
        private ToolStripStatusLabel txtInputPulse;
        private ToolStripStatusLabel txtOutputPulse;
        private ToolStripStatusLabel txtPosition;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem 中文ToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem 串口工具ToolStripMenuItem;
        private ToolStripMenuItem 波形比较ToolStripMenuItem;
        private ToolStripMenuItem 参数管理ToolStripMenuItem1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 刷新一次ToolStripMenuItem;
        private ToolStripMenuItem 设置ToolStripMenuItem;
        private ToolStripMenuItem 状态监控ToolStripMenuItem;
        private ToolStripMenuItem 自动刷新2sToolStripMenuItem;
        private ToolStripMenuItem 手动刷新ToolStripMenuItem;
        private ToolStripMenuItem 烧录工具ToolStripMenuItem;
        private ToolStripMenuItem 内部测试ToolStripMenuItem;
        private ToolStripMenuItem 力矩模式MS2ToolStripMenuItem;
        private ToolStripMenuItem 运动模式ToolStripMenuItem;
        /// <summary>
        /// Set true when the link is closed from the serial module and when the form closes. The
        /// connect loop tests it to stop.
        /// </summary>
        private bool isExit = false;
        /// <summary>
        /// Holds the State of the last mediator state event and is cleared when a status read
        /// throws. While false, the refresh loop, the switch handler and the driver info readers do
        /// nothing.
        /// </summary>
        private bool State = false;
        /// <summary>
        /// Once true, it stays true for the life of the form, so later selections of tab 1 no
        /// longer ask for the password.
        /// </summary>
        public bool Unlock = false; //解锁密码

        /// <summary>
        /// Hook for derived forms; ConnectState calls it on the UI thread with the failure message.
        /// It does nothing here.
        /// </summary>
        protected virtual void ShowMessage(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called by the language handler after the new language is saved and before the status
        /// label prefixes are reloaded, so derived forms can retranslate their own controls.
        /// </summary>
        public virtual void LanguageChanged()
        {

        }

        public FormBase1()
        {
            InitializeComponent();
            PublicInfo.SlaveId = 1;

            // These three styles make the form paint through one buffer, which reduces flicker
            // when status labels update.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true); 
            SetStyle(ControlStyles.DoubleBuffer, true);        //双缓冲
            // The serial module reports its connect and close actions through this callback, which
            // opens or tears down the mediator link.
            serialModule1.Callback += serialModule1_Callback;
        }

        /// <summary>
        /// Handles read or write requests from a switch control whose Address names a register and
        /// whose BitIndex and Length name a bit field in it. It only acts while State is true.
        /// </summary>
        private void switchControl_Callback(object sender, EventArgs e)
        {
            if (!State)
                return;
            SwitchControl control = sender as SwitchControl;
            MessageArgs mArgs = e as MessageArgs;
            ushort data = 0;
            // Address is a hex string; Convert.ToInt32 with base 16 accepts the 0x prefix, so
            // "0x000A" gives 10.
            int address = Convert.ToInt32(control.Address,16);

            // The register is read first in both branches so that a write changes only this
            // control's bits and keeps the other bits in the register; nothing is done when the
            // read fails.
            int result = mediator.Read((ushort)(address), ref data);
            if (result != 0)
                return;
            if (mArgs.Message == "WRITE")//写操作
            {
                
                // Builds Length one-bits. Length 2 gives 0b11 = 3, and Length 1 gives 1.
                int xMask=0;
                for (int i = 0; i < control.Length;i++ )
                {
                    xMask += 1 << i;
                }
                // Moves the field into place and inverts it, so the mask clears only the field.
                // With Length 2 and BitIndex 4: 3 << 4 = 0x30, and ~0x30 keeps every other bit.
                xMask = ~(xMask << control.BitIndex);
                int xData = control.State ? 1 : 0;
                // Plus acts as OR here because the field bits were just cleared. With data 0x00FF,
                // BitIndex 4, Length 2 and State true: 0xFF & ~0x30 = 0xCF, and 0xCF + 0x10 =
                // 0xDF. The value 1 lands in the lowest bit of the field.
                int xOutData = (data & xMask) + (xData << control.BitIndex);
                mediator.Write((ushort)(address), (ushort)(xOutData));
            }
            else if(mArgs.Message=="READ")//读操作
            {
                int xMask = 0;
                for (int i = 0; i < control.Length; i++)
                {
                    xMask += 1 << i;
                }
                // Shift binds tighter than AND, so this is (data >> BitIndex) & xMask. With data
                // 0x0030, BitIndex 4 and Length 2 the result is 3, and any nonzero field reads as
                // true.
                int xData = data >> control.BitIndex & xMask;
                control.State = xData == 0 ? false : true;  
            }
        }

        /// <summary>
        /// Connect only asks the mediator to open; the outcome arrives later through ConnectState.
        /// Close closes the link, detaches every module from the mediator and queues the switch
        /// shutdown on the UI thread. A non-serial EventArgs makes args null, and the resulting
        /// exception is shown in the message box.
        /// </summary>
        private void serialModule1_Callback(object sender, EventArgs e)
        {
            SerialEventArgs args = e as SerialEventArgs;

            try
            {
                if (args.OperateType == OperateType.CONNECT)
                {
                    TryConnectDriver(new object());
                }
                else if (args.OperateType == OperateType.CLOSE)
                {
                    if (mediator != null) mediator.Close();

                    isExit = true;

                    // Passing null gives each module no mediator, so the modules stop using the
                    // closed link.
                    SetModuleMediator(null);

                    Action act = () =>
                    {
                        SetControlBaseClose();
                    };
                    BeginInvoke(act);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Each pass waits a second and skips while no mediator exists. It opens the link when the
        /// Connect setting is true and State is false. It closes the link when the setting is false
        /// and State is true. Each test also rechecks isExit.
        /// </summary>
        private void ConnectThread()
        {
            isExit = true;
            while (!isExit)
            {
                Thread.Sleep(1000);
                if (mediator == null)
                    continue;
                // The Connect setting must hold "True" or "False"; bool.Parse throws on any other
                // text.
                bool connect = bool.Parse(GlobalHelper.ReadSettings("Connect"));
                if ((connect) && (!State) && (!isExit))
                {
                    Console.WriteLine("尝试连接");
                    if (!(mediator.Open()) && (!isExit))
                    {
                        if (Callback != null)
                            Callback(this, new MessageArgs(GetLanguageText("ConnectFailure")));
                    }
                    else if (!isExit)
                    {
                        Console.WriteLine("连接成功");
                        if (Callback != null)
                            Callback(this, new MessageArgs(GetLanguageText("ConnectSuccess")));
                    }
                }
                else if (!connect && State && !isExit)
                {
                    if (mediator != null) mediator.Close();
                }
            }
        }

        /// <summary>
        /// The object parameter is not used. Success is reported through ConnectState, so only a
        /// failed Open raises Callback here.
        /// </summary>
        private void TryConnectDriver(object obj)
        {
            if (mediator == null)
                return;
            if (!mediator.Open())
            {
                if (Callback != null)
                    Callback(this, new MessageArgs(GetLanguageText("ConnectFailure")));
            }
        }

        /// <summary>
        /// Handler for the mediator's state event. The exact message text picks the branch:
        /// success, failure, or port disconnected. Any other message only updates State. UI work is
        /// queued with BeginInvoke so the caller is not blocked waiting for the form's thread.
        /// </summary>
        private void ConnectState(MediatorEventArgs args)
        {
            State = args.State;

            if (State && args.Message == "通讯成功")
            {
                // Modules get the mediator before the queued work runs, so the switches and driver
                // reads that follow find their modules attached.
                SetModuleMediator(mediator);
                Action act = () =>
                {
                    SetControlBaseStart();

                    // Both readers check State, which was already set true above, so they read
                    // from the driver rather than hiding their labels.
                    InitDriveInfo();
                    InitVersionNo();
                };
                BeginInvoke(act);
                PublicInfo.SerialState = true;
            }
            else if (State && args.Message == "通讯失败")
            {
                Action act = () =>
                {
                    ShowMessage(this, new MessageArgs(args.Message));
                };
                BeginInvoke(act);
                // State is true in this branch, so SerialState is also set true even though the
                // message reports a failure.
                PublicInfo.SerialState = true;
            }
            else if (!State && args.Message == "串口已断开")
            {
                SetModuleMediator(null);
                PublicInfo.SerialState = false;
                Action act = () =>
                {
                    SetControlBaseClose();
                };
                BeginInvoke(act);
            }
        }

        /// <summary>
        /// The mediator parameter hides the inherited field, so a null argument detaches every
        /// module without touching the form's own mediator.
        /// </summary>
        private void SetModuleMediator(AbstractMediator mediator)
        {
            foreach (WELNORA.Module.ModuleBase m in Modules.Values)
            {
                m.SetMediator(mediator);
            }
        }

        private void SetControlBaseStart()
        {
            foreach (WELNORA.Controls.ControlBase m in Switchs.Values)
            {
                m.StartControl();
            }
        }

        private void SetControlBaseClose()
        {
            foreach (WELNORA.Controls.ControlBase m in Switchs.Values)
            {
                m.CloseControl();
            }
        }

        private void tsmiExplain_Click(object sender, EventArgs e)
        {
            try
            {
                OpenOperationExplain();
            }
            catch (Exception ex)
            {
                MessageBox.Show(GetLanguageText("OpenOperationExp") + "\r\n" + ex.ToString());
            }
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            AboutDialog dialog = new AboutDialog();
            dialog.ShowDialog();
        }

        /// <summary>
        /// The order of steps matters here. The mediator exists before anything subscribes to it.
        /// The serial module's ConnectState is added before this form's own, so a multicast state
        /// event reaches the serial module first. Only modules and switches already present in
        /// Modules and Switchs at Load are hooked.
        /// </summary>
        private void FormBase_Load(object sender, EventArgs e)
        {
            InitDriveTypes();

            mediator = Mediator.CreateInstance();

            mediator.ObserverStateHandler += serialModule1.ConnectState;
            mediator.ObserverStateHandler += ConnectState;
            mediator.ObserverWorkTypeHandler += SetControlEnable;

            foreach (WELNORA.Module.ModuleBase m in Modules.Values)
            {
                mediator.ObserverWorkTypeHandler += m.CallbackEnable;
            }

            foreach (WELNORA.Controls.ControlBase m in Switchs.Values)
            {
                m.Callback += switchControl_Callback;
            }
        }

        /// <summary>
        /// Tag is set first because the language handler called below reads driver info keyed by
        /// Tag. A FullName without an entry in Driver.Infos throws at the title line. A Language
        /// setting of "textcn" selects Chinese, and any other value selects English. The three tool
        /// menu items are then shown only for the driver form names they are checked against.
        /// </summary>
        protected virtual void InitFormBaseText()
        {
            Tag = GlobalHelper.ReadSettings("FullName");
            Text = GlobalHelper.ReadSettings("FormText") + WELNORA.Models.DriverManage.Driver.Infos[Tag.ToString()].SoftwareNo;
            string language = GlobalHelper.ReadSettings("Language");
            if (language == "textcn")
            {
                中文ToolStripMenuItem.CheckState = CheckState.Checked;
                中文ToolStripMenuItem_Click(中文ToolStripMenuItem, new EventArgs());
            }
            else
            {
                englishToolStripMenuItem.CheckState = CheckState.Checked;
                中文ToolStripMenuItem_Click(englishToolStripMenuItem, new EventArgs());
            }

            // The two refresh items reflect one stored flag, so exactly one of them starts
            // checked.
            自动刷新2sToolStripMenuItem.Checked = PublicInfo.StateRefresh;
            手动刷新ToolStripMenuItem.Checked = !PublicInfo.StateRefresh;

            if (this.Tag.ToString() != "WELNORA.Forms.MS2xxForm" && this.Tag.ToString() != "WELNORA.Forms.SSD1Form")
            {
                内部测试ToolStripMenuItem.Visible = false;
            }

            if (this.Tag.ToString() != "WELNORA.Forms.MS2xxForm")
            {
                力矩模式MS2ToolStripMenuItem.Visible = false;
            }
            if (this.Tag.ToString() != "WELNORA.Forms.BLD1Form")
            {
                运动模式ToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Both threads are background threads, so they end with the process and do not keep it
        /// alive after the form closes.
        /// </summary>
        protected virtual void InitConnectThread()
        {
            new Thread(ConnectThread) { IsBackground = true }.Start();
            new Thread(WorkerThread) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Handler for the mediator's work-type event. Its State enables or disables the five
        /// action buttons and the serial module together, on the UI thread.
        /// </summary>
        private void SetControlEnable(MediatorEventArgs args)
        {
            bool Enable = args.State;
            BeginInvoke(new Action(delegate
            {
                btnClearFlashFlag.Enabled = Enable;
                btnReadEEPROMFlag.Enabled = Enable;
                btnSaveFlashFlag.Enabled = Enable;
                btnUpdateFlag.Enabled = Enable;
                btnUpdateProgram.Enabled = Enable;

                serialModule1.Enabled = Enable;
            }));
        }

        /// <summary>
        /// Rebuilds the driver type to model map from the localized text. "DriveType" splits into
        /// type names, and type i (from zero) takes its model list from "DriveMode" plus i+1. For
        /// "A|B", A maps to DriveMode1 and B to DriveMode2. A duplicate type name makes Add throw.
        /// </summary>
        private void InitDriveTypes()
        {
            DriveTypes = new Dictionary<string, string[]>();

            string[] typeNames = GetLanguageText("DriveType").Split('|');


            for (int i = 0; i < typeNames.Length; i++)
            {
                string temp = "DriveMode" + (i + 1);
                DriveTypes.Add(typeNames[i], GetLanguageText(temp).Split('|'));
            }
        }

        /// <summary>
        /// 读驱动器信息
        /// </summary>
        private void InitDriveInfo()
        {
            try
            {
                // In custom mode the driver type labels are left exactly as they are.
                if (PublicInfo.Custom)
                {
                    return;
                }
                // An address of -1 marks a driver without this register, and no link means nothing
                // can be read. In both cases the labels are hidden.
                if (WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].DriverNo == -1 || !State)
                {
                    txtDriverType.Visible = false;
                    txtDriverModel.Visible = false;
                    return;
                }

                txtDriverType.Visible = true;
                txtDriverModel.Visible = true;
                ushort[] data = { 0 };
                int address = WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].DriverNo;
                int result = mediator.Read((ushort)address, ref data[0]);

                if (result == 0)
                {

                    // The high byte is a one-based type index and the low byte a one-based model
                    // index. For 0x0203, tp = 1 and md = 2, giving the second type and its third
                    // model. A zero byte or an index past either list throws and lands in the
                    // catch.
                    int tp = (data[0] >> 8) - 1;
                    int md = (data[0] & 255) - 1;

                    // The type is picked by position in DriveTypes as the dictionary enumerates
                    // it. The keys were added in the order of the split type names.
                    string driverType = DriveTypes.ElementAt(tp).Key;
                    txtDriverType.Text = txtDriverType.Tag.ToString() + driverType;
                    txtDriverModel.Text = txtDriverModel.Tag.ToString() + DriveTypes[driverType][md];
                }
                else if (result == -1)
                {
                    // Result -1 shows NULL. Any other nonzero result leaves the previous text in
                    // place.
                    txtDriverType.Text = txtDriverType.Tag.ToString() + "NULL";
                    txtDriverModel.Text = txtDriverModel.Tag.ToString() + "NULL";
                }
            }
            catch (Exception ex)
            {
                string mess = GetLanguageText("ReadDriverTypeExp") + "\r\n" + ex.ToString();
                // Clearing State stops the background refresh loop and the switch handler until
                // the next connection event sets it again.
                State = false;
                MessageBox.Show(mess);
            }
        }

        /// <summary>
        /// Same pattern as InitDriveInfo for a single version register. The raw value is printed in
        /// decimal, so 105 shows as 105. The prefix is looked up by label name on each call rather
        /// than taken from Tag.
        /// </summary>
        private void InitVersionNo()
        {
            try
            {
                if (WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].VersionNo == -1 || !State)
                {
                    txtVersionNo.Visible = false;
                    return;
                }

                txtVersionNo.Visible = true;
                ushort data = 0;
                int address = WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].VersionNo;
                int result = mediator.Read((ushort)address, ref data);
                if (result == 0)
                {
                    txtVersionNo.Text = GetLanguageText(txtVersionNo.Name) + data;
                }
                else if (result == -1)
                {
                    txtVersionNo.Text = GetLanguageText(txtVersionNo.Name) + "NULL";
                }
            }
            catch (Exception ex)
            {
                string mess = GetLanguageText("ReadDriverVersionExp") + "\r\n" + ex.ToString();
                State = false;
                MessageBox.Show(mess);
            }
        }

        /// <summary>
        /// Every action button in the top bar, including the hidden firmware button, is wired to
        /// this one empty virtual. A derived form tells them apart by sender.
        /// </summary>
        protected virtual void btnUpdateFlag_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 主站访问线程
        /// </summary>
        private void WorkerThread()
        {
            // Runs for the life of the process. Each pass sleeps for DataInterval milliseconds,
            // and reads happen only while connected and auto refresh is on.
            while (true)
            {
                Thread.Sleep(PublicInfo.DataInterval);
                if (!State)
                {
                    continue;
                }
                if (PublicInfo.DataRefresh)
                {
                    // The labels belong to the UI thread; the link may have closed by the time it
                    // runs the refresh.
                    Invoke(new Action(() => { if (State) DriveDataRefresh(); }));
                }
            }
        }

        /// <summary>
        /// Runs the six status reads in a fixed order on the calling thread. Each read catches its
        /// own exceptions, so one failure does not stop the later ones from running. Each failure
        /// still clears State.
        /// </summary>
        public void DriveDataRefresh()
        {
            InitGivenSpeed();
            InitRotateSpeed();
            InitBusVoltage();
            InitInputPulse();
            InitOutputPulse();
            InitPositionError();
        }

        public void InitBusVoltage()
        {
            try
            {
                // Each live value follows the same rule: -1 in Driver.Infos hides the label,
                // result 0 updates it, -1 shows NULL, and any other result leaves the old text.
                if (WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].BusVoltage == -1)
                {
                    txtBusVoltage.Visible = false;
                    return;
                }

                txtBusVoltage.Visible = true;
                ushort[] data = new ushort[1];
                int address = WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].BusVoltage;
                int result = mediator.Read((ushort)address, ref data, (ushort)data.Length);
                if (result == 0)
                {
                    // The register holds hundredths of a volt: 2400 gives 24.00V.
                    double value = data[0]*1.0/100;
                    txtBusVoltage.Text = txtBusVoltage.Tag.ToString() + value.ToString("f2") + "V";
                }
                else if (result == -1)
                {
                    txtBusVoltage.Text = txtBusVoltage.Tag.ToString() + "NULL";
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing Tag or Infos key, clears State so the refresh
                // loop goes idle until the next state event.
                State = false;
                MessageBox.Show(ex.ToString());
            }
        }

        private void InitRotateSpeed()
        {
            try
            {
                if (WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].Speed2 == -1)
                {
                    txtReportSpeed.Visible = false;
                    return;
                }

                txtReportSpeed.Visible = true;
                ushort[] data = new ushort[1];
                int address = WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].Speed2;
                int result = mediator.Read((ushort)address, ref data, (ushort)data.Length);
                if (result == 0)
                {
                    // The cast reads the register as signed 16-bit: 65535 shows as -1 rpm.
                    short value = (short)data[0];
                    txtReportSpeed.Text = txtReportSpeed.Tag.ToString() + value + "rpm";
                }
                else if (result == -1)
                {
                    txtReportSpeed.Text = txtReportSpeed.Tag.ToString() + "NULL";
                }
            }
            catch (Exception ex)
            {
                State = false;
                MessageBox.Show(ex.ToString());
            }
        }

        private void InitGivenSpeed()
        {
            try
            {
                if (WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].Speed1 == -1)
                {
                    txtGivenSpeed.Visible = false;
                    return;
                }

                txtGivenSpeed.Visible = true;
                ushort[] data = new ushort[1];
                int address = WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].Speed1;
                int result = mediator.Read((ushort)address, ref data, (ushort)data.Length);
                if (result == 0)
                {
                    short value = (short)data[0];
                    txtGivenSpeed.Text = txtGivenSpeed.Tag.ToString() + value + "rpm";
                }
                else if (result == -1)
                {
                    txtGivenSpeed.Text = txtGivenSpeed.Tag.ToString() + "NULL";
                }
            }
            catch (Exception ex)
            {
                State = false;
                MessageBox.Show(ex.ToString());
            }
        }

        private void InitInputPulse()
        {
            try
            {
                if (WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].InputPulse == -1)
                {
                    txtInputPulse.Visible = false;
                    return;
                }

                txtInputPulse.Visible = true;
                ushort[] data = new ushort[2];
                int address = WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].InputPulse;
                int result = mediator.Read((ushort)address, ref data, (ushort)data.Length);
                if (result == 0)
                {
                    // Low word first, then high word shifted up. {0x0001, 0x0002} gives 131073.
                    // The shift wraps in int, so {0xFFFF, 0xFFFF} gives 65535 + (-65536) = -1, a
                    // signed 32-bit count.
                    int value = data[0] + (data[1] << 16);
                    txtInputPulse.Text = txtInputPulse.Tag.ToString() + value.ToString();
                }
                else if (result == -1)
                {
                    txtInputPulse.Text = txtInputPulse.Tag.ToString()+"NULL";
                }
            }
            catch (Exception ex)
            {
                State = false;
                MessageBox.Show(ex.ToString());
            }
        }

        private void InitOutputPulse()
        {
            try
            {
                if (WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].OutputPulse == -1)
                {
                    txtOutputPulse.Visible = false;
                    return;
                }

                txtOutputPulse.Visible = true;
                ushort[] data = new ushort[2];
                int address = WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].OutputPulse;
                int result = mediator.Read((ushort)address, ref data, (ushort)data.Length);
                if (result == 0)
                {
                    // Same low-word-first signed 32-bit layout as the input pulse count.
                    int value = data[0] + (data[1] << 16);
                    txtOutputPulse.Text = txtOutputPulse.Tag.ToString() + value.ToString();
                }
                else if (result == -1)
                {
                    txtOutputPulse.Text = txtOutputPulse.Tag.ToString()+"NULL";
                }
            }
            catch (Exception ex)
            {
                State = false;
                MessageBox.Show(ex.ToString());
            }
        }

        private void InitPositionError()
        {
            try
            {
                if (WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].PositionErr == -1)
                {
                    txtPosition.Visible = false;
                    return;
                }

                txtPosition.Visible = true;
                ushort[] data = new ushort[1];
                int address = WELNORA.Models.DriverManage.Driver.Infos[this.Tag.ToString()].PositionErr;
                int result = mediator.Read((ushort)address, ref data, (ushort)data.Length);
                if (result == 0)
                {
                    // Signed 16-bit, like the speeds, so 0xFFFE shows as -2.
                    short value = (short)data[0];
                    txtPosition.Text = txtPosition.Tag.ToString() + value.ToString();
                }
                else if (result == -1)
                {
                    txtPosition.Text = txtPosition.Tag.ToString()+"NULL";
                }
            }
            catch (Exception ex)
            {
                State = false;
                MessageBox.Show(ex.ToString());
            }
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected virtual void tsmiOpen_Click(object sender, EventArgs e)
        {
            
        }

        protected virtual void tsmiSave_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The connect loop checks isExit to stop.
        /// </summary>
        private void FormBase1_FormClosing(object sender, FormClosingEventArgs e)
        {
            isExit = true;
        }

        /// <summary>
        /// Both language items share this handler, and the sender's Name picks the language. The
        /// choice is saved before LanguageChanged runs. The status label Tags then take new
        /// prefixes for the value readers, the type map is rebuilt from the new language's text,
        /// and driver type and version are read again so those labels are retranslated.
        /// </summary>
        private void 中文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item.Name == 中文ToolStripMenuItem.Name)
            {
                GlobalHelper.WriteSettings("Language", "textcn");
                中文ToolStripMenuItem.CheckState = CheckState.Checked;
                englishToolStripMenuItem.CheckState = CheckState.Unchecked;
            }
            else if (item.Name == englishToolStripMenuItem.Name)
            {
                GlobalHelper.WriteSettings("Language", "texten");
                中文ToolStripMenuItem.CheckState = CheckState.Unchecked;
                englishToolStripMenuItem.CheckState = CheckState.Checked;
            }
            LanguageChanged();

            // The marker is appended to the current Text, so it is added again on each call while
            // Alpha is set.
            if (PublicInfo.Alpha)
                Text += "[内部测试]";
            txtBusVoltage.Tag = GetLanguageText(txtBusVoltage.Name);
            txtDriverModel.Tag = GetLanguageText(txtDriverModel.Name);
            txtDriverType.Tag = GetLanguageText(txtDriverType.Name);
            txtGivenSpeed.Tag = GetLanguageText(txtGivenSpeed.Name);
            txtInputPulse.Tag = GetLanguageText(txtInputPulse.Name);
            txtOutputPulse.Tag = GetLanguageText(txtOutputPulse.Name);
            txtPosition.Tag = GetLanguageText(txtPosition.Name);
            txtReportSpeed.Tag = GetLanguageText(txtReportSpeed.Name);
            txtVersionNo.Tag = GetLanguageText(txtVersionNo.Name);
            InitDriveTypes();
            InitDriveInfo();
            InitVersionNo();
        }

        /// <summary>
        /// Status-strip texts are looked up under the fixed "SSD1Form.statusStrip1." prefix plus
        /// the control name. The value comes from the column named by LanguageText. A missing row
        /// or any lookup error yields an empty string. A name with a single quote breaks the filter
        /// expression, which also yields an empty string.
        /// </summary>
        private string GetLanguageText(string name)
        {
            try
            {
                string filter = string.Format("name='{0}'", "SSD1Form.statusStrip1." + name);
                DataRow row = PublicInfo.LanguageTable.Select(filter).FirstOrDefault();
                return row == null ? "" : row[PublicInfo.LanguageText].ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        private void englishToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only selecting tab index 1 asks for the password. Any dialog result other than Cancel
        /// unlocks, while Cancel keeps the current tab.
        /// </summary>
        protected void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // 未解锁状态则弹出密码输入窗口
            if (Unlock)
                return;

            PasswordForm passwordForm = new PasswordForm();

            if (e.TabPageIndex == 1)
            {
                if (passwordForm.ShowDialog() == DialogResult.Cancel)
                    e.Cancel = true; //取消选中事件
                else
                //已解锁，更改为已解锁状态
                {
                    Unlock = true;
                };
                    
            }
        }

        private void modbus命令ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 串口工具ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ScriptForm1 modbusForm = new ScriptForm1();
            modbusForm.TranslateAllControls += LanguageHelper.ForeachAllControls;
            modbusForm.ShowDialog();
        }

        private void 波形比较ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WaveForm waveForm = new WaveForm();
            waveForm.ShowDialog();
        }

        /// <summary>
        /// Unlike the tab gate, this one opens the parameter dialog only on an OK result.
        /// </summary>
        private void 参数管理ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            PasswordForm passwordForm = new PasswordForm();
            if (passwordForm.ShowDialog() != DialogResult.OK)
                return;
            
            ParamManage pm = new ParamManage();
            pm.ShowDialog();
        }

        /// <summary>
        /// Both refresh items share this handler. CheckOnClick toggles an item before Click fires,
        /// so Checked is set explicitly afterwards. That way, clicking the item already selected
        /// leaves it checked and the other unchecked. The three refresh flags move together and are
        /// saved.
        /// </summary>
        private void 自动刷新2sToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item.Name == 自动刷新2sToolStripMenuItem.Name) //自动刷新
            {
                手动刷新ToolStripMenuItem.Checked = false;
                自动刷新2sToolStripMenuItem.Checked = true;

                PublicInfo.DataRefresh = true;
                PublicInfo.DgvRefresh = true;
                PublicInfo.StateRefresh = true;
                PublicInfo.SaveRefreshType();
            }
            else if (item.Name == 手动刷新ToolStripMenuItem.Name) //手动刷新
            {

                自动刷新2sToolStripMenuItem.Checked = false;
                手动刷新ToolStripMenuItem.Checked = true;

                PublicInfo.DataRefresh = false;
                PublicInfo.DgvRefresh = false;
                PublicInfo.StateRefresh = false;
                PublicInfo.SaveRefreshType();
            }
        }

        /// <summary>
        /// Runs one status refresh from the status strip's context menu on the UI thread. It does
        /// not check State first.
        /// </summary>
        private void 刷新一次ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DriveDataRefresh();
        }

        private void 烧录工具ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var iap = new IAPForm();
            iap.ShowDialog();
        }

        /// <summary>
        /// The demo variant follows the window Tag, which also decides whether this item is
        /// visible. The window opens modelessly and shares this form's mediator.
        /// </summary>
        private void 内部测试ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DemoForm demoForm = null;
            if (this.Tag.ToString() == "WELNORA.Forms.MS2xxForm")
            {
                demoForm = new DemoForm("MS2");
            }
            else if (this.Tag.ToString() == "WELNORA.Forms.SSD1Form")
            {
                demoForm = new DemoForm("SSD");
            }

            demoForm.TranslateAllControls += LanguageHelper.ForeachAllControls;
            demoForm.SetMediator(mediator);
            demoForm.Show();
        }

        /// <summary>
        /// Created only for the MS2 form, the one Tag for which this item stays visible. It shares
        /// this form's mediator.
        /// </summary>
        private void 力矩模式MS2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TorqueForm_MS2 xform = null;

            if (this.Tag.ToString() == "WELNORA.Forms.MS2xxForm")
            {
                xform = new TorqueForm_MS2();
            }

            xform.SetMediator(mediator);
            xform.Show();
        }
        /// <summary>
        /// Created only for the BLD1 form, the one Tag for which this item stays visible. It is
        /// given this form's mediator and shown modelessly.
        /// </summary>
        private void 运动模式ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DemoForm_BLD demoForm = null;
            if (this.Tag.ToString() == "WELNORA.Forms.BLD1Form")
            {
                demoForm = new DemoForm_BLD();
            }

            demoForm.SetMediator(mediator);
            demoForm.Show();
        }
    }
}
