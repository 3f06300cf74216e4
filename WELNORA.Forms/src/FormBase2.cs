/*
 * Hosts a drive configuration window: a menu, a status bar of value labels, and a top panel with a
 * serial module on the left and a toolbar module filling the rest, all linked to a mediator that
 * reads and writes drive registers. On Load the mediator is created, chosen by the form Name; the
 * serial module and this form subscribe to its state event, and each module then in Modules
 * subscribes to its work-type event. When a state event reports success, the driver type, version
 * and IO modules are set up on the UI thread and each module receives the mediator; on disconnect
 * they receive null. A background worker started by InitConnectThread polls status registers at
 * the configured interval and updates the labels on the UI thread while auto refresh is on and
 * State is true. Language and refresh menu choices are saved to settings and reapplied, and each
 * label's Tag holds the translated prefix its reader prepends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Controls;
using WELNORA.Dialogs;
using WELNORA.Models;
using static WELNORA.Models.DriverManage;
using WELNORA.Module;
using Action = System.Action;

namespace WELNORA.Forms
{
	/// <summary>
	/// Subclasses fill in the virtual hooks; the base open, save and update-flag handlers throw
	/// NotImplementedException unless overridden.
	/// </summary>
	public class FormBase2 : FormBase
	{
		/// <summary>
		/// Set by a subclass; this class only reads it in ShowParamEdit.
		/// </summary>
		protected ToolBarModule toolbar;

		/// <summary>
		/// 检测运行线程函数退出
		/// </summary>
		private bool isExit = false;
        /// <summary>
        /// Status labels whose Tag holds the translated prefix that each reader puts before the
        /// value it shows.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel txtVersionNo;
        private System.Windows.Forms.ToolStripStatusLabel txtDriverType;
        private System.Windows.Forms.ToolStripStatusLabel txtDriverModel;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiView;
        private System.Windows.Forms.ToolStripMenuItem tsmiTool;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiExplain;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
		/// <summary>
		/// 通讯状态
		/// </summary>
		private bool State = false;
        /// <summary>
        /// Its Callback is wired in the constructor, and Load adds its ConnectState to the
        /// mediator's state event.
        /// </summary>
        private WELNORA.Module.SerialModule serialModule1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
		private System.Windows.Forms.ToolStripStatusLabel txtBusVoltage;
        protected System.Windows.Forms.ToolStripMenuItem tsmiFile;
        protected System.Windows.Forms.StatusStrip statusStrip1;
        protected System.Windows.Forms.MenuStrip menuStrip1;
        protected System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        protected System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAs;
        protected System.Windows.Forms.ToolStripStatusLabel txtReportSpeed;
        protected System.Windows.Forms.ToolStripStatusLabel txtGivenSpeed;
        private System.Windows.Forms.ToolStripStatusLabel txtInputPulse;
        private System.Windows.Forms.ToolStripStatusLabel txtOutputPulse;
        private System.Windows.Forms.ToolStripStatusLabel txtPosition;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 中文ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        protected Panel panel11;
        private Panel panel1;
        private ToolStripMenuItem 设置ToolStripMenuItem;
        private ToolStripMenuItem 状态监控ToolStripMenuItem;
        private ToolStripMenuItem 自动刷新2sToolStripMenuItem;
        private ToolStripMenuItem 手动刷新ToolStripMenuItem;
        private ToolStripMenuItem modbus工具ToolStripMenuItem;
        protected ToolStripMenuItem 参数编辑ToolStripMenuItem;
        protected ToolStripMenuItem cAN配置工具ToolStripMenuItem;
        protected ToolStripMenuItem cANOpen工具ToolStripMenuItem;

		/// <summary>
		/// Base does nothing; ConnectState calls it with a MessageArgs when the link reports a
		/// failure while State is true.
		/// </summary>
		protected virtual void ShowMessage(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Called once at the end of Load and again on the UI thread after each successful
		/// connection; the base does nothing.
		/// </summary>
		protected virtual void IOModuleInit()
		{
		}

		/// <summary>
		/// Called by the language handler before the label prefixes are reloaded, so a subclass can
		/// translate its own controls at the same point.
		/// </summary>
		public virtual void LanguageChanged()
		{
		}

        /// <summary>
        /// Read-modify-write of one bit field in a single register, driven by a SwitchControl
        /// toggle.
        /// </summary>
        private void switchControl_Callback(object sender, EventArgs e)
        {
            // While the link is down the toggle changes only on screen; no register is read or
            // written.
            if (!State)
            return;

            // The sender must be a SwitchControl, whose Address, Length, BitIndex and State
            // describe the field.
            SwitchControl switchControl = sender as SwitchControl;
            ushort readValue = 0;
            // The switch address is a hexadecimal string, so "1A" reads register 26.
            int address = Convert.ToInt32(switchControl.Address, 16);
            int retVal = mediator.Read((ushort)address, ref readValue);
            // Without the register's other bits the write below would clear them.
            if (retVal != 0)
                return;
            int mask = 0;
            // Sets the low Length bits, one per pass: Length 3 adds 1, 2 and 4 to give 7.
            for (int i = 0; i < switchControl.Length; i++)
            {
                mask += (1 << i);
            }

            // Build a mask that clears the field being written. Example: Length 3 and BitIndex 4
            // give 0b111 = 7, shifted to 0x70, then inverted, which clears bits 4 to 6.
            mask = ~(mask << switchControl.BitIndex);

            int bitValue = switchControl.State ? 1 : 0;
            // Only 0 or 1 is placed at BitIndex, so the other bits of a wider field end up
            // cleared. Example: readValue 0x00FF, Length 3, BitIndex 4, State true gives (0xFF &
            // ~0x70) + 0x10 = 0x8F + 0x10 = 0x9F.
            int wriValue = (readValue & mask) + (bitValue << switchControl.BitIndex);

            retVal = mediator.Write((ushort)address, (ushort)wriValue);
        }

		private void serialModule1_Callback(object sender, EventArgs e)
		{
			// Only SerialEventArgs carry an OperateType. Errors from opening or closing are shown
			// instead of propagating to the control.
			var args = e as SerialEventArgs;
			try
			{
				//打开驱动器
				if (args.OperateType == OperateType.Open)
				{
					// TryConnectDriver ignores this argument; it only needs the mediator to exist.
					TryConnectDriver(new object());
				}
				//关闭驱动器
				else if (args.OperateType == OperateType.Close)
				{
					// The mediator may not exist yet if the module fires before Load.
					if (this.mediator != null)
						this.mediator.Close();
					
					// ConnectThread's loop tests this flag.
					isExit = true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

        /// <summary>
        /// Each call adds one more control to panel1 and does not remove earlier ones.
        /// </summary>
        protected void SetToolbarModule(ModuleBase module)
		{
            module.Dock = DockStyle.Fill; 
            // The module fills panel1, which sits to the right of the serial module docked on the
            // left.
            panel1.Controls.Add(module);
		}

		//开启通讯线程
		private void ConnectThread()
		{
			isExit = true;
			while (!isExit)
			{
				Thread.Sleep(1000);
				if (mediator == null)
					continue;

				bool connect = bool.Parse(GlobalHelper.ReadSettings("Connect"));
				if (connect == true && this.State == false && isExit == false)
				{
					if (!mediator.Open() && isExit == false)
					{
						if (Callback != null)
							Callback(this, new MessageArgs(GetLanguageText("ConnectFailure")));
					}
					else if (isExit == false)
					{
						if (Callback != null)
							Callback(this, new MessageArgs(GetLanguageText("ConnectSuccess")));
					}
				}
				else if (connect == false && this.State == true && isExit == false)
				{
					if (mediator != null)
						mediator.Close();
				}
			}
		}

		/// <summary>
		/// Returns at once if Load has not yet created the mediator; otherwise asks it to open the
		/// link.
		/// </summary>
		private void TryConnectDriver(object obj)
		{
			if (mediator == null)
				return;

            if (!mediator.Open())
            {
            }
		}

		//启动状态线程时会导通此函数
		private void ConnectState(MediatorEventArgs args)
		{
			// State gates the worker thread and the read methods. It is updated before any display
			// work.
			State = args.State;

			//连接状态显示
			if (State && args.Message == "通讯成功")
			{
				// The driver reads touch status labels, so they are marshalled to the UI thread.
				// The event may be raised from another thread.
				this.BeginInvoke(new Action(() =>
				{
					this.InitDriveInfo();
					this.InitVersionNo();
					IOModuleInit();
				}));

				//打开底层Module模式
				SetModuleMediator(mediator);
                // Set after the modules have received the mediator; the label updates posted above
                // may still be pending.
                PublicInfo.SerialState = true;
			}
			else if (State && args.Message == "通讯失败")
			{
                // A failure message arrives with State true, so SerialState is still set to true
                // here.
                PublicInfo.SerialState = true;
				// The mediator's message text is passed on unchanged to the subclass hook.
				ShowMessage(this, new MessageArgs(args.Message));
			}
			else if (!State && args.Message == "串口已断开")
			{
                // Only this message with State false clears SerialState and detaches the modules;
                // any other message changes State alone.
                PublicInfo.SerialState = false;
				//关闭底层Module模式
				SetModuleMediator(null);
			}
		}

		//设置Module的模式
		private void SetModuleMediator(AbstractMediator mediator)
		{
			// Every registered module gets the same mediator, or null, in one pass.
			foreach (var module in Modules.Values)
			{
				module.SetMediator(mediator);
			}
		}

		private void tsmiExplain_Click(object sender, EventArgs e)
		{
			try
			{
				// A failure here is shown with a translated prefix and the full exception text
				// instead of being thrown.
				OpenOperationExplain();
			}
			catch (Exception ex)
			{
				MessageBox.Show(GetLanguageText("OpenOperationExp") + "\r\n" + ex.ToString());
			}
		}

		private void tsmiAbout_Click(object sender, EventArgs e)
		{
			AboutDialog form = new AboutDialog();
			form.ShowDialog();
		}

		private void FormBase_Load(object sender, EventArgs e)
		{
            // Runs first so DriveTypes exists before any connection can reach InitDriveInfo.
            InitDriveTypes();
            // The form Name decides whether the CAN mediator or the serial one is used.
            if (Name == "SSD2505PC")
            {
                mediator = Mediator_CAN.CreateInstance();
            }
            else
            {
                mediator = Mediator.CreateInstance();
            }
           
			// Handlers are attached before IOModuleInit so the serial module and every registered
			// module see the first state change.
			mediator.ObserverStateHandler += serialModule1.ConnectState;
			mediator.ObserverStateHandler += ConnectState;
            // SetControlEnable turns the serial module on or off from the work-type event's State.
            mediator.ObserverWorkTypeHandler += new AbstractMediator.ObserverEventHandler(SetControlEnable);
			// Only modules registered in Modules before Load runs are subscribed here.
			foreach (var module in Modules.Values)
			{
				mediator.ObserverWorkTypeHandler += module.CallbackEnable;
			}

			IOModuleInit();
		}

		/// <summary>
		/// Tag must be set here before any reader runs, because InitDriveInfo, InitVersionNo and
		/// each status reader index Driver.Infos with Tag.ToString().
		/// </summary>
		protected virtual void InitFormBaseText()
		{
			Tag = GlobalHelper.ReadSettings("FullName");
			// The FullName setting selects the driver entry. Its SoftwareNo is appended to the
			// window title.
			Text = GlobalHelper.ReadSettings("FormText") + DriverManage.Driver.Infos[Tag.ToString()].SoftwareNo;

			//中文版英文版选项
            string language = GlobalHelper.ReadSettings("Language");
            // Any value other than textcn, including a missing one, selects English.
            if (language == "textcn")
            {
                中文ToolStripMenuItem.CheckState = CheckState.Checked;
                // Calling the click handler persists the Language setting again and applies all
                // translated text, not just the check mark.
                中文ToolStripMenuItem_Click(中文ToolStripMenuItem, new EventArgs());
            }
            else
            {
                englishToolStripMenuItem.CheckState = CheckState.Checked;
                中文ToolStripMenuItem_Click(englishToolStripMenuItem, new EventArgs());
            }

            //刷新类型
            自动刷新2sToolStripMenuItem.Checked = PublicInfo.StateRefresh;
            // The two refresh items are kept mutually exclusive, mirroring the saved refresh type.
            手动刷新ToolStripMenuItem.Checked = !PublicInfo.StateRefresh;
		}

		/// <summary>
		/// Both threads are background threads and do not keep the process alive. Each call starts
		/// a new pair.
		/// </summary>
		protected virtual void InitConnectThread()
		{
			Thread connectThread = new Thread(ConnectThread) { IsBackground = true };
			connectThread.Start();

			Thread workerThread = new Thread(WorkerThread) { IsBackground = true };
			workerThread.Start();
		}

		//设置屏蔽控件状态
		private void SetControlEnable(MediatorEventArgs args)
		{
			//串口通讯模块
			this.BeginInvoke(new Action(() =>
			{
				// Disables the serial module while State is false.
				this.serialModule1.Enabled = args.State;
			}));
		}

		//初始化DriveTypes
        private void InitDriveTypes()
		{
            // Rebuilt from scratch on each call, so a language switch replaces the type and model
            // names.
            DriveTypes = new Dictionary<string, string[]>();

            // DriveType is a '|' separated list. Entry i is paired with the text DriveMode(i+1),
            // which lists that type's models. Duplicate type names make Add throw.
            var drivers= GetLanguageText("DriveType").Split(new char[]{'|'});
            for (int i = 0; i < drivers.Length;i++ )
            {
                    // Example: DriveType "A|B" gives key A with the models from DriveMode1 and key
                    // B with those from DriveMode2.
                    string str="DriveMode"+(i+1).ToString();
                    var modes = GetLanguageText(str).Split(new char[] { '|' });
                    DriveTypes.Add(drivers[i], modes);
            }
		}

		//初始化驱动器模式
		private void InitDriveInfo()
		{
			try
			{
                if (PublicInfo.Custom)
                    return;

				// -1 in the driver entry means this drive has no such register. Custom drives skip
				// the type and model display entirely.
				if (DriverManage.Driver.Infos[Tag.ToString()].DriverNo == -1 || State == false)
				{
					txtDriverType.Visible = false;
					txtDriverModel.Visible = false;
					return;
				}

				txtDriverType.Visible = true;
				txtDriverModel.Visible = true;
				ushort readValue = 0;
				int DriverNo = DriverManage.Driver.Infos[Tag.ToString()].DriverNo;
				// A single register holds both indices, and ret 0 means the read succeeded.
				int ret = mediator.Read((ushort)DriverNo, ref readValue);
				if (ret == 0)
				{
					// b15-b0：高字节=驱动器类型，低字节=驱动器型号。
					int typeIndex = (readValue >> 8) - 1;
					int modeIndex = (readValue & 0xFF) - 1;

                    PublicInfo.ModeIndex = modeIndex;
                    PublicInfo.TypeIndex = typeIndex;
					// Picking the type by position relies on the order in which InitDriveTypes
					// added the keys from the DriveType text.
					string type = DriveTypes.ElementAt(typeIndex).Key;
					txtDriverType.Text = txtDriverType.Tag.ToString() + type;
					txtDriverModel.Text = txtDriverModel.Tag.ToString() + DriveTypes[type][modeIndex];
				}
				else if (ret == -1)
				{
					txtDriverType.Text = txtDriverType.Tag.ToString() + "NULL";
					txtDriverModel.Text = txtDriverModel.Tag.ToString() + "NULL";
				}
			}
			catch (Exception ex)
			{
				string err = GetLanguageText("ReadDriverTypeExp") + "\r\n" + ex.ToString();
			}
		}

		//初始化版本号
		private void InitVersionNo()
		{
			try
			{
				// Unlike InitDriveInfo, this method does not skip custom drives.
				if (DriverManage.Driver.Infos[Tag.ToString()].VersionNo == -1 || State == false)
				{
					txtVersionNo.Visible = false;
					return;
				}

				txtVersionNo.Visible = true;
				ushort readValue = 0;
				int VersionNo = DriverManage.Driver.Infos[Tag.ToString()].VersionNo;
				int ret = mediator.Read((ushort)VersionNo, ref readValue);
				// The value is formatted as high byte then low byte, so 0x0103 shows "V1.3". It is
				// formatted before ret is checked but used only when ret is 0.
				string val = string.Format("V{0}.{1}", readValue >> 8, readValue & 0xFF);				
				if (ret == 0)
				{
					// The prefix comes from the label Name through GetLanguageText rather than
					// from Tag, unlike the other readers.
					txtVersionNo.Text = GetLanguageText(txtVersionNo.Name) + val;
				}
				else if (ret == -1)
				{
					// Any other nonzero result leaves the earlier version text in place.
					txtVersionNo.Text = GetLanguageText(txtVersionNo.Name) + "NULL";
				}
			}
			catch (Exception ex)
			{
				string err = GetLanguageText("ReadDriverVersionExp") + "\r\n" + ex.ToString();
				MessageBox.Show(err);
			}
		}

		protected virtual void btnUpdateFlag_Click(object sender, EventArgs e)
		{
			// The designer wires no menu item to this handler, so it runs only if a subclass
			// attaches it.
			throw new NotImplementedException("Override");
		}

		//读取所有的参数值进行更新
		protected virtual void ReadAllParameter(string message)
		{
		}

		//启动读取线程
		void WorkerThread()
		{
			// This is a background thread that runs until the process exits. Each pass waits
			// DataInterval milliseconds and reads only while auto refresh is on and the link is
			// up.
			while (true)
			{
				// DataInterval is read on each pass, so a new interval takes effect after the
				// current wait.
				Thread.Sleep(PublicInfo.DataInterval);

				// The manual refresh item clears DataRefresh, which pauses these reads without
				// stopping the thread.
				if (PublicInfo.DataRefresh == false)
					continue;
				if (State == false)
					continue;

				// Each reader hides its label when the driver entry maps that value to register
				// -1. The labels belong to the UI thread; the link may have closed by the time it
				// runs the readers.
				Invoke(new Action(() =>
				{
					// Invoke blocks this thread until the block has run, so the next wait starts
					// only after all six readers finish.
					if (!State)
						return;
					InitGivenSpeed();
					InitRotateSpeed();
					InitBusVoltage();
					InitInputPulse();
					InitOutputPulse();
					InitPositionError();
				}));
			}
		}

		public void InitBusVoltage()
		{
			try
			{
				// A -1 register hides the voltage label, and a read result of -1 shows NULL.
				if (DriverManage.Driver.Infos[Tag.ToString()].BusVoltage == -1)
				{
					txtBusVoltage.Visible = false;
					return;
				}

				txtBusVoltage.Visible = true;
				// One register is read through the array overload, with a count equal to the array
				// length.
				ushort[] readValue = new ushort[1];
				int BusVoltage = DriverManage.Driver.Infos[Tag.ToString()].BusVoltage;
				int ret = mediator.Read((ushort)BusVoltage, ref readValue, (ushort)readValue.Length);
				if (ret == 0)
				{
					// The register counts hundredths of a volt. Example: 31050 shows "310.50V".
					double val = readValue[0] * 1.0 / 100;
					// The f2 format uses the current culture's decimal separator.
					txtBusVoltage.Text = txtBusVoltage.Tag.ToString() + val.ToString("f2") + "V";
				}
				else if (ret == -1)
				{
					txtBusVoltage.Text = txtBusVoltage.Tag.ToString() + "NULL";
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void InitRotateSpeed()
		{
			try
			{
				// Speed2 is the register whose value the feedback-speed label shows.
				if (DriverManage.Driver.Infos[Tag.ToString()].Speed2 == -1)
				{
					txtReportSpeed.Visible = false;
					return;
				}

				txtReportSpeed.Visible = true;
				ushort[] readValue = new ushort[1];
				int Speed2 = DriverManage.Driver.Infos[Tag.ToString()].Speed2;
				int ret = mediator.Read((ushort)Speed2, ref readValue, (ushort)readValue.Length);
				if (ret == 0)
				{
					// The register is read as signed 16-bit, so 0xFFF6 shows -10 rpm.
					short val = (short)readValue[0];
					txtReportSpeed.Text = txtReportSpeed.Tag.ToString() + val + "rpm";
				}
				else if (ret == -1)
				{
					txtReportSpeed.Text = txtReportSpeed.Tag.ToString() + "NULL";
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void InitGivenSpeed()
		{
			try
			{
				// Speed1 is the register whose value the given-speed label shows.
				if (DriverManage.Driver.Infos[Tag.ToString()].Speed1 == -1)
				{
					txtGivenSpeed.Visible = false;
					return;
				}

				txtGivenSpeed.Visible = true;
				ushort[] readValue = new ushort[1];
				int Speed1 = DriverManage.Driver.Infos[Tag.ToString()].Speed1;
				int ret = mediator.Read((ushort)Speed1, ref readValue, (ushort)readValue.Length);
				if (ret == 0)
				{
					// Signed like the feedback speed, so 0xFFF6 shows -10 rpm.
					short val = (short)readValue[0];
					txtGivenSpeed.Text = txtGivenSpeed.Tag.ToString() + val + "rpm";
				}
				else if (ret == -1)
				{
					txtGivenSpeed.Text = txtGivenSpeed.Tag.ToString() + "NULL";
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void InitInputPulse()
		{
			try
			{
				if (DriverManage.Driver.Infos[Tag.ToString()].InputPulse == -1)
				{
					txtInputPulse.Visible = false;
					return;
				}

				txtInputPulse.Visible = true;
				// Two consecutive registers starting at InputPulse are read in one call.
				ushort[] readValue = new ushort[2];
				int InputPulse = DriverManage.Driver.Infos[Tag.ToString()].InputPulse;
				int ret = mediator.Read((ushort)InputPulse, ref readValue, (ushort)readValue.Length);
				if (ret == 0)
				{
					// Two registers, low word first. Example: {0x0001, 0x0002} gives 0x20001 =
					// 131073. With a high word of 0x8000 or more, the default unchecked int
					// arithmetic wraps to a negative count.
					int val = readValue[0] + readValue[1] * 0x10000;
					txtInputPulse.Text = txtInputPulse.Tag.ToString() + val;
				}
				else if (ret == -1)
				{
					txtInputPulse.Text = txtInputPulse.Tag.ToString() + "NULL";
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void InitOutputPulse()
		{
			try
			{
				if (DriverManage.Driver.Infos[Tag.ToString()].OutputPulse == -1)
				{
					txtOutputPulse.Visible = false;
					return;
				}

				txtOutputPulse.Visible = true;
				// Two consecutive registers starting at OutputPulse are read in one call.
				ushort[] readValue = new ushort[2];
				int OutputPulse = DriverManage.Driver.Infos[Tag.ToString()].OutputPulse;
				int ret = mediator.Read((ushort)OutputPulse, ref readValue, (ushort)readValue.Length);
				if (ret == 0)
				{
					// Same low-word-first layout as the input pulse count.
					int val = readValue[0] + readValue[1] * 0x10000;
					txtOutputPulse.Text = txtOutputPulse.Tag.ToString() + val;
				}
				else if (ret == -1)
				{
					txtOutputPulse.Text = txtOutputPulse.Tag.ToString() + "NULL";
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void InitPositionError()
		{
			try
			{
				if (DriverManage.Driver.Infos[Tag.ToString()].PositionErr == -1)
				{
					txtPosition.Visible = false;
					return;
				}

				txtPosition.Visible = true;
				// A single register is read, unlike the two-register pulse counts.
				ushort[] readValue = new ushort[1];
				int PositionErr = DriverManage.Driver.Infos[Tag.ToString()].PositionErr;
				int ret = mediator.Read((ushort)PositionErr, ref readValue, (ushort)readValue.Length);
				if (ret == 0)
				{
					// Position error is a single signed 16-bit register.
					short val = (short)readValue[0];
					txtPosition.Text = txtPosition.Tag.ToString() + val;
				}
				else if (ret == -1)
				{
					txtPosition.Text = txtPosition.Tag.ToString() + "NULL";
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void tsmiExit_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, which sets isExit.
			Close();
		}

		protected virtual void tsmiOpen_Click(object sender, EventArgs e)
		{
			// The Open item starts disabled in InitializeComponent; this base handler throws
			// unless a subclass overrides it.
			throw new NotImplementedException("Override");
		}

		protected virtual void tsmiSave_Click(object sender, EventArgs e)
		{
			// The Save item also starts disabled; this base handler throws unless overridden.
			throw new NotImplementedException("Override");
		}
        
        private void FormBase2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // WorkerThread does not test this flag and keeps running as a background thread until
            // the process ends.
            isExit = true;
        }

        
        /// <summary>
        /// Both language items share this handler, and the chosen language is told apart by item
        /// Name. The choice is saved first, then the text and driver info are reloaded in the new
        /// language.
        /// </summary>
        private void 中文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An item that matches neither name saves no setting but still reloads all the text
            // below.
            var item=sender as ToolStripMenuItem;
            if (item.Name == 中文ToolStripMenuItem.Name)
            {
                中文ToolStripMenuItem.CheckState = CheckState.Checked;
                englishToolStripMenuItem.CheckState = CheckState.Unchecked;
                WELNORA.Common.GlobalHelper.WriteSettings("Language","textcn");
            }
            else if (item.Name == englishToolStripMenuItem.Name)
            {
                中文ToolStripMenuItem.CheckState = CheckState.Unchecked;
                englishToolStripMenuItem.CheckState = CheckState.Checked;
                WELNORA.Common.GlobalHelper.WriteSettings("Language","texten");
            }

            this.LanguageChanged();
            // Only the Tag prefixes change here; each reading label shows the new prefix on its
            // next read.
            txtBusVoltage.Tag = GetLanguageText(txtBusVoltage.Name);
            txtDriverModel.Tag = GetLanguageText(txtDriverModel.Name);
            txtDriverType.Tag = GetLanguageText(txtDriverType.Name);
            txtGivenSpeed.Tag = GetLanguageText(txtGivenSpeed.Name);
            txtInputPulse.Tag = GetLanguageText(txtInputPulse.Name);
            txtOutputPulse.Tag = GetLanguageText(txtOutputPulse.Name);
            txtPosition.Tag = GetLanguageText(txtPosition.Name);
            txtReportSpeed.Tag = GetLanguageText(txtReportSpeed.Name);
            txtVersionNo.Tag = GetLanguageText(txtVersionNo.Name);
            // DriveTypes is rebuilt before InitDriveInfo so that the type and model names are
            // shown in the new language.
            InitDriveTypes();
            InitDriveInfo();
            InitVersionNo();
            // The Contains checks stop the bus type and test suffix from being appended again on
            // every language switch.
            if (!Text.Contains(PublicInfo.BUS1Type) && !PublicInfo.Custom)
                Text += string.Format(" [{0}]", PublicInfo.BUS1Type);
            if (!Text.Contains("[内部测试]") && PublicInfo.Alpha)
                Text += string.Format(" [{0}]", "内部测试");
        }

        private string GetLanguageText(string name)
        {
            try
            {
                // Example: name txtBusVoltage looks up the row named
                // SSD1Form.statusStrip1.txtBusVoltage.
                string key = "SSD1Form.statusStrip1." + name;
                // Single quotes are doubled so the name cannot break the DataTable.Select filter.
                // A missing row or any error gives an empty string, so labels lose their prefix
                // instead of failing.
                string filter = string.Format("name='{0}'", key.Replace("'", "''"));
                var row = PublicInfo.LanguageTable.Select(filter).FirstOrDefault();
                if (row == null)
                    return "";
                // Only the first matching row is used, and the column read is the one
                // PublicInfo.LanguageText names.
                return row[PublicInfo.LanguageText].ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        private void englishToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void 自动刷新2sToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            // Auto and manual refresh share this handler. All three refresh flags move together
            // and are saved at once.
            if (item.Name == 自动刷新2sToolStripMenuItem.Name)
            {
                // Both items have CheckOnClick set, so a click toggles the item before this
                // handler runs; setting Checked here restores the exclusive pair even when the
                // checked item is clicked again.
                手动刷新ToolStripMenuItem.Checked = false;
                自动刷新2sToolStripMenuItem.Checked = true;
                PublicInfo.DataRefresh = true;
                PublicInfo.DgvRefresh = true;
                PublicInfo.StateRefresh = true;
                PublicInfo.SaveRefreshType();
            }
            else if (item.Name == 手动刷新ToolStripMenuItem.Name)
            {
                自动刷新2sToolStripMenuItem.Checked = false;
                手动刷新ToolStripMenuItem.Checked = true;
                PublicInfo.DataRefresh = false;
                PublicInfo.DgvRefresh = false;
                PublicInfo.StateRefresh = false;
                PublicInfo.SaveRefreshType();
            }
        }

        private void modbus工具ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var form=new ScriptForm1();
            // The translation handler is attached before ShowDialog so the dialog can translate
            // its controls when it opens.
            form.TranslateAllControls += LanguageHelper.ForeachAllControls;
            form.ShowDialog();
        }

        /// <summary>
        /// Base does nothing; the designer wires the batch-parameter item to this handler.
        /// </summary>
        protected virtual void 参数编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        public List<ParamData> ShowParamEdit(List<ParamData> list)
        {
            ParamEdit form = new ParamEdit();
            form.SetParamDatas(list);
            // The editor gets this form's current mediator, which is null before Load and is not
            // changed by disconnects.
            form.SetMediator(this.mediator);
            form.ShowDialog();
            // The toolbar is refreshed after the modal editor closes, so toolbar must be set
            // before this is called. The edited list is then returned.
            toolbar.RefreshUI();
            return form.GetParamDatas();
        }

        private void cANOpen工具ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SerialCANForm form = new SerialCANForm();
            form.ShowDialog();
        }

        private void cAN配置工具ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string filePath = AppDomain.CurrentDomain.BaseDirectory;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            // The tool is expected next to the application. BaseDirectory normally ends with a
            // separator, so it is joined directly.
            process.StartInfo.FileName = String.Format("{0}{1}", filePath, "CanSetSoftware.exe");
            process.StartInfo.Verb = "Open";   //使用的动作(当前执行档) 
            process.StartInfo.CreateNoWindow = true;   // 不显示程序窗口  
            // Start returns without waiting for the tool, and it throws here if the executable is
            // missing.
            process.Start();
        }

        #region Windows 窗体设计器生成的代码

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        public FormBase2()
        {
            InitializeComponent();
			//设置双重缓冲
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // The serial module's open and close requests are routed to the mediator through
            // serialModule1_Callback.
            this.serialModule1.Callback += serialModule1_Callback;
        }
		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBase2));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.txtVersionNo = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtDriverType = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtDriverModel = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtBusVoltage = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtGivenSpeed = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtReportSpeed = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtInputPulse = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtOutputPulse = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtPosition = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.参数编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTool = new System.Windows.Forms.ToolStripMenuItem();
            this.modbus工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cANOpen工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cAN配置工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.状态监控ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.自动刷新2sToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.手动刷新ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.中文ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExplain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.serialModule1 = new WELNORA.Module.SerialModule();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel11.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtVersionNo,
            this.txtDriverType,
            this.txtDriverModel,
            this.txtBusVoltage,
            this.txtGivenSpeed,
            this.txtReportSpeed,
            this.txtInputPulse,
            this.txtOutputPulse,
            this.txtPosition});
            this.statusStrip1.Location = new System.Drawing.Point(0, 678);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1308, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // txtVersionNo
            // 
            this.txtVersionNo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.txtVersionNo.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.txtVersionNo.Name = "txtVersionNo";
            this.txtVersionNo.Size = new System.Drawing.Size(127, 21);
            this.txtVersionNo.Text = "驱动器版本号：NULL";
            this.txtVersionNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtVersionNo.Visible = false;
            // 
            // txtDriverType
            // 
            this.txtDriverType.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.txtDriverType.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.txtDriverType.Name = "txtDriverType";
            this.txtDriverType.Size = new System.Drawing.Size(115, 21);
            this.txtDriverType.Text = "驱动器类型：NULL";
            this.txtDriverType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtDriverType.Visible = false;
            // 
            // txtDriverModel
            // 
            this.txtDriverModel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.txtDriverModel.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.txtDriverModel.Name = "txtDriverModel";
            this.txtDriverModel.Size = new System.Drawing.Size(115, 21);
            this.txtDriverModel.Text = "驱动器型号：NULL";
            this.txtDriverModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtDriverModel.Visible = false;
            // 
            // txtBusVoltage
            // 
            this.txtBusVoltage.AutoSize = false;
            this.txtBusVoltage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.txtBusVoltage.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.txtBusVoltage.Name = "txtBusVoltage";
            this.txtBusVoltage.Size = new System.Drawing.Size(133, 21);
            this.txtBusVoltage.Text = "母线电压：NULL";
            this.txtBusVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtBusVoltage.Visible = false;
            // 
            // txtGivenSpeed
            // 
            this.txtGivenSpeed.AutoSize = false;
            this.txtGivenSpeed.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.txtGivenSpeed.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.txtGivenSpeed.Name = "txtGivenSpeed";
            this.txtGivenSpeed.Size = new System.Drawing.Size(133, 21);
            this.txtGivenSpeed.Text = "给定转速：NULL";
            this.txtGivenSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtGivenSpeed.Visible = false;
            // 
            // txtReportSpeed
            // 
            this.txtReportSpeed.AutoSize = false;
            this.txtReportSpeed.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.txtReportSpeed.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.txtReportSpeed.Name = "txtReportSpeed";
            this.txtReportSpeed.Size = new System.Drawing.Size(148, 21);
            this.txtReportSpeed.Text = "反馈转速：NULL";
            this.txtReportSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtReportSpeed.Visible = false;
            // 
            // txtInputPulse
            // 
            this.txtInputPulse.AutoSize = false;
            this.txtInputPulse.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.txtInputPulse.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.txtInputPulse.Name = "txtInputPulse";
            this.txtInputPulse.Size = new System.Drawing.Size(133, 21);
            this.txtInputPulse.Text = "给定脉冲：NULL";
            this.txtInputPulse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtInputPulse.Visible = false;
            // 
            // txtOutputPulse
            // 
            this.txtOutputPulse.AutoSize = false;
            this.txtOutputPulse.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.txtOutputPulse.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.txtOutputPulse.Name = "txtOutputPulse";
            this.txtOutputPulse.Size = new System.Drawing.Size(133, 21);
            this.txtOutputPulse.Text = "反馈脉冲：NULL";
            this.txtOutputPulse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtOutputPulse.Visible = false;
            // 
            // txtPosition
            // 
            this.txtPosition.AutoSize = false;
            this.txtPosition.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.txtPosition.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.txtPosition.Name = "txtPosition";
            this.txtPosition.Size = new System.Drawing.Size(134, 21);
            this.txtPosition.Text = "位置误差：NULL";
            this.txtPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtPosition.Visible = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiEdit,
            this.tsmiView,
            this.tsmiTool,
            this.设置ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.tsmiHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1308, 25);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpen,
            this.tsmiSave,
            this.tsmiSaveAs,
            this.tsmiExit});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Size = new System.Drawing.Size(44, 21);
            this.tsmiFile.Text = "文件";
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Enabled = false;
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Size = new System.Drawing.Size(112, 22);
            this.tsmiOpen.Text = "打开";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsmiSave
            // 
            this.tsmiSave.Enabled = false;
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.Size = new System.Drawing.Size(112, 22);
            this.tsmiSave.Text = "保存";
            this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // tsmiSaveAs
            // 
            this.tsmiSaveAs.Enabled = false;
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            this.tsmiSaveAs.Size = new System.Drawing.Size(112, 22);
            this.tsmiSaveAs.Text = "另存为";
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(112, 22);
            this.tsmiExit.Text = "退出";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.参数编辑ToolStripMenuItem});
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new System.Drawing.Size(44, 21);
            this.tsmiEdit.Text = "参数";
            // 
            // 参数编辑ToolStripMenuItem
            // 
            this.参数编辑ToolStripMenuItem.Name = "参数编辑ToolStripMenuItem";
            this.参数编辑ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.参数编辑ToolStripMenuItem.Text = "批量参数";
            this.参数编辑ToolStripMenuItem.Click += new System.EventHandler(this.参数编辑ToolStripMenuItem_Click);
            // 
            // tsmiView
            // 
            this.tsmiView.Name = "tsmiView";
            this.tsmiView.Size = new System.Drawing.Size(44, 21);
            this.tsmiView.Text = "视图";
            // 
            // tsmiTool
            // 
            this.tsmiTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modbus工具ToolStripMenuItem,
            this.cANOpen工具ToolStripMenuItem,
            this.cAN配置工具ToolStripMenuItem});
            this.tsmiTool.Name = "tsmiTool";
            this.tsmiTool.Size = new System.Drawing.Size(44, 21);
            this.tsmiTool.Text = "工具";
            // 
            // modbus工具ToolStripMenuItem
            // 
            this.modbus工具ToolStripMenuItem.Name = "modbus工具ToolStripMenuItem";
            this.modbus工具ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.modbus工具ToolStripMenuItem.Text = "Modbus工具";
            this.modbus工具ToolStripMenuItem.Click += new System.EventHandler(this.modbus工具ToolStripMenuItem_Click);
            // 
            // cANOpen工具ToolStripMenuItem
            // 
            this.cANOpen工具ToolStripMenuItem.Enabled = false;
            this.cANOpen工具ToolStripMenuItem.Name = "cANOpen工具ToolStripMenuItem";
            this.cANOpen工具ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.cANOpen工具ToolStripMenuItem.Text = "TTL转CAN工具";
            this.cANOpen工具ToolStripMenuItem.Click += new System.EventHandler(this.cANOpen工具ToolStripMenuItem_Click);
            // 
            // cAN配置工具ToolStripMenuItem
            // 
            this.cAN配置工具ToolStripMenuItem.Enabled = false;
            this.cAN配置工具ToolStripMenuItem.Name = "cAN配置工具ToolStripMenuItem";
            this.cAN配置工具ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.cAN配置工具ToolStripMenuItem.Text = "CAN配置工具";
            this.cAN配置工具ToolStripMenuItem.Click += new System.EventHandler(this.cAN配置工具ToolStripMenuItem_Click);
            // 
            // 设置ToolStripMenuItem
            // 
            this.设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.状态监控ToolStripMenuItem});
            this.设置ToolStripMenuItem.Name = "设置ToolStripMenuItem";
            this.设置ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.设置ToolStripMenuItem.Text = "选项";
            // 
            // 状态监控ToolStripMenuItem
            // 
            this.状态监控ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.自动刷新2sToolStripMenuItem,
            this.手动刷新ToolStripMenuItem});
            this.状态监控ToolStripMenuItem.Name = "状态监控ToolStripMenuItem";
            this.状态监控ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.状态监控ToolStripMenuItem.Text = "状态监控";
            // 
            // 自动刷新2sToolStripMenuItem
            // 
            this.自动刷新2sToolStripMenuItem.Checked = true;
            this.自动刷新2sToolStripMenuItem.CheckOnClick = true;
            this.自动刷新2sToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.自动刷新2sToolStripMenuItem.Name = "自动刷新2sToolStripMenuItem";
            this.自动刷新2sToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.自动刷新2sToolStripMenuItem.Text = "自动刷新";
            this.自动刷新2sToolStripMenuItem.Click += new System.EventHandler(this.自动刷新2sToolStripMenuItem_Click);
            // 
            // 手动刷新ToolStripMenuItem
            // 
            this.手动刷新ToolStripMenuItem.CheckOnClick = true;
            this.手动刷新ToolStripMenuItem.Name = "手动刷新ToolStripMenuItem";
            this.手动刷新ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.手动刷新ToolStripMenuItem.Text = "手动刷新";
            this.手动刷新ToolStripMenuItem.Click += new System.EventHandler(this.自动刷新2sToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.中文ToolStripMenuItem,
            this.englishToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(109, 21);
            this.toolStripMenuItem1.Text = "Language(语言)";
            // 
            // 中文ToolStripMenuItem
            // 
            this.中文ToolStripMenuItem.Name = "中文ToolStripMenuItem";
            this.中文ToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.中文ToolStripMenuItem.Text = "中文";
            this.中文ToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.englishToolStripMenuItem_CheckStateChanged);
            this.中文ToolStripMenuItem.Click += new System.EventHandler(this.中文ToolStripMenuItem_Click);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.englishToolStripMenuItem.Text = "English";
            this.englishToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.englishToolStripMenuItem_CheckStateChanged);
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.中文ToolStripMenuItem_Click);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExplain,
            this.tsmiAbout});
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Size = new System.Drawing.Size(44, 21);
            this.tsmiHelp.Text = "帮助";
            // 
            // tsmiExplain
            // 
            this.tsmiExplain.Name = "tsmiExplain";
            this.tsmiExplain.Size = new System.Drawing.Size(124, 22);
            this.tsmiExplain.Text = "操作说明";
            this.tsmiExplain.Click += new System.EventHandler(this.tsmiExplain_Click);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(124, 22);
            this.tsmiAbout.Text = "关于";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.panel1);
            this.panel11.Controls.Add(this.serialModule1);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(5, 5);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(1298, 64);
            this.panel11.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(325, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(973, 64);
            this.panel1.TabIndex = 1;
            // 
            // serialModule1
            // 
            this.serialModule1.Dock = System.Windows.Forms.DockStyle.Left;
            this.serialModule1.Location = new System.Drawing.Point(0, 0);
            this.serialModule1.Name = "serialModule1";
            this.serialModule1.Size = new System.Drawing.Size(325, 64);
            this.serialModule1.State = WELNORA.Module.ModuleState.Close;
            this.serialModule1.TabIndex = 0;
            this.serialModule1.Type = WELNORA.Models.LayoutType.Raw;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPanel11.ColumnCount = 1;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.Controls.Add(this.panel11, 0, 0);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(0, 25);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 1;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(1308, 74);
            this.tableLayoutPanel11.TabIndex = 7;
            // 
            // FormBase2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1308, 700);
            this.Controls.Add(this.tableLayoutPanel11);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormBase2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormBase";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBase2_FormClosing);
            this.Load += new System.EventHandler(this.FormBase_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
