/*
 * Binds each InputControl3 in the group box to three drive registers (an enable word with one bit
 * per terminal, a function code and a filter value) and moves values between them and the
 * Mediator. ReadTerminals detaches the controls' Callback handlers, reads every non-zero address
 * into a dictionary, applies the values on the UI thread and then reattaches the handlers. Edits a
 * user makes arrive in CallBackController, which writes FUN and FIL values directly and does a
 * read-modify-write for BIT values. ExportParameters and ImportParameters turn the terminals
 * flagged by Visibl1 into ParamData rows and back, matched by names built from each control's
 * Title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Controls;

namespace WELNORA.Module
{
    public partial class IOConfigModule_PE : ModuleBase, IModule, IBusParam
    {
        /// <summary>
        /// Only direct children of groupBox1 are subscribed; the nested panels hold no
        /// InputControl3, so every terminal row is covered.
        /// </summary>
        public IOConfigModule_PE()
        {
            InitializeComponent();

            // 事件
            foreach (var item in groupBox1.Controls)
            {
                InputControl3 control = item as InputControl3;
                if (control == null) continue;
                control.Callback += new EventHandler(CallBackController);
            }
            // Runs before any Mediator is set, and SetMediator runs it again, so the bus-type
            // check is repeated once a connection exists.
            IOControlInit();
        }

        public override void SetMediator(BLL.AbstractMediator mediator)
        {
            base.SetMediator(mediator);
            if (mediator != null)
            {
                Action act = () =>
                {
                    IOControlInit();
                    ReadParameter();
                };
                // BeginInvoke queues the init and the read onto the UI thread and returns at once,
                // so SetMediator does not wait for the register reads.
                BeginInvoke(act);
            }
        }

        /// <summary>
        /// 根据不同的驱动类型初始化IO配置
        /// </summary>
        private void IOControlInit()
        {
            // Only this bus type changes anything; for any other type the rows keep their current
            // flags. Visible hides the row, while Visibl1 is the flag that export and import
            // check.
            if (PublicInfo.BUS1Type == "YKD2405PE")
            {
                inputControl27_X4.Visible = false;
                inputControl28_X5.Visible = false;
                inputControl29_X6.Visible = false;
                inputControl31_X7.Visible = false;
                inputControl213_Y2.Visible = false;
                inputControl32_Y3.Visible = false;

                inputControl27_X4.Visibl1 = false;
                inputControl28_X5.Visibl1 = false;
                inputControl29_X6.Visibl1 = false;
                inputControl31_X7.Visibl1 = false;
                inputControl213_Y2.Visibl1 = false;
                inputControl32_Y3.Visibl1 = false;
                
            }

            // Each call adds one pixel, so the width grows by one every time the init runs.
            groupBox1.Size = new System.Drawing.Size(groupBox1.Size.Width + 1, groupBox1.Size.Height); // 修改GroupBox的尺寸以刷新视图
        }

        public override string ReadParameter()
        {
            // Whether or not the read runs, the method returns an empty string.
            if (!PublicInfo.DgvRefresh) return string.Empty;
            ReadTerminals();
            return string.Empty;
        }

        private void ReadTerminals()
        {
            // Returning here leaves the Callback handlers attached, because nothing has been
            // removed yet.
            if (Mediator == null) return;

            foreach (var item in groupBox1.Controls)
            {
                InputControl3 control = item as InputControl3;
                if (control == null) continue;
                // A new EventHandler for the same target and method compares equal to the one
                // added, so this removes the earlier subscription.
                control.Callback -= new EventHandler(CallBackController);
            }

            // 刷新
            Dictionary<ushort, ushort> dict = new Dictionary<ushort, ushort>();
            foreach (var item in groupBox1.Controls)
            {
                InputControl3 control = item as InputControl3;
                if (control == null) continue;
                ushort value = 0;

                // 获取IO对应的值
                int code = 0;
                // Base-16 conversion accepts the "0x" prefix: "0x0021" gives 33, and an output's
                // FiltAddr "0" gives 0, which skips the read.
                ushort addr = (ushort)Convert.ToInt32(control.EnableAddr, 16);
                if (addr != 0)
                {
                    // Only a successful read is stored; after a failed one the variable may still
                    // hold the previous read's value, and the control keeps what it shows.
                    code = Mediator.Read(addr, ref value);
                    if (code == 0) dict[addr] = value;
                }

                // 获取功能值
                addr = (ushort)Convert.ToInt32(control.FuncAddr, 16);
                if (addr != 0)
                {
                    code = Mediator.Read(addr, ref value);
                    if (code == 0) dict[addr] = value;
                }

                // 获取IO滤波值
                addr = (ushort)Convert.ToInt32(control.FiltAddr, 16);
                if (addr != 0)
                {
                    code = Mediator.Read(addr, ref value);
                    if (code == 0) dict[addr] = value;
                }
            }

            Action act = () =>
                {
                    foreach (var item in groupBox1.Controls)
                    {
                        InputControl3 control = item as InputControl3;
                        if (control == null) continue;
                        ushort addr = (ushort)Convert.ToInt32(control.EnableAddr, 16);
                        if (dict.ContainsKey(addr))
                        {
                            // Picks this terminal's bit from the shared word; for example, word
                            // 0x0005 with EnableBit 2 gives (5 >> 2) & 1 = 1, so the box is
                            // checked.
                            ushort tmp = (ushort)((dict[addr] >> control.EnableBit) & 0x01);
                            control.Checked = Convert.ToBoolean(tmp);
                        }

                        addr = (ushort)Convert.ToInt32(control.FuncAddr, 16);
                        if (dict.ContainsKey(addr))
                        {
                            control.FuncType = dict[addr];
                        }

                        addr = (ushort)Convert.ToInt32(control.FiltAddr, 16);
                        if (dict.ContainsKey(addr))
                        {
                            control.Filter = dict[addr];
                        }
                    }
                };

            // Invoke blocks until the UI thread has applied the values; when already on the UI
            // thread the action runs directly.
            if(this.InvokeRequired)
            {
                Invoke(act);
            }
            else
            {
                act();
            }

            // Handlers are attached again here, after Invoke has waited for the update, so its
            // control changes raise no write callbacks.
            foreach (var item in groupBox1.Controls)
            {
                InputControl3 control = item as InputControl3;
                if (control == null) continue;
                control.Callback += new EventHandler(CallBackController);
            }
        }

        public void StartModule()
        {
        }

        public void CloseModule()
        {
        }

        /// <summary>
        /// Receives every user edit from any InputControl3; arg.Type selects how the value is
        /// written.
        /// </summary>
        private void CallBackController(object sender, EventArgs e)
        {
            Models.InputEventArgs arg = e as Models.InputEventArgs;
            // The connection check comes before the argument check, so with no Mediator a missing
            // argument only shows the message.
            if (Mediator == null)
            {
                // 提示未连接串口
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }

            if (arg == null)
                throw new ArgumentNullException("EventArgs");

            InputControl3 control = sender as InputControl3;
            // The register comes from the event's Address string, not from the control's
            // properties.
            int addr = Convert.ToInt32(arg.Address, 16);
            if (arg.Type == "FUN") // 功能码
            {
                int value = Convert.ToInt32(arg.Message);
                int ret = Mediator.Write((ushort)addr, (ushort)value);
                if (ret != 0)
                {
                    MessageBox.Show("参数配置失败！");
                    return;
                }
            }
            else if (arg.Type == "BIT") // 位值
            {
                ushort value = 0;
                // Reading first keeps the other terminals' bits, since all X (or all Y) terminals
                // share one word.
                int ret = Mediator.Read((ushort)addr, ref value);
                if (ret != 0)
                {
                    MessageBox.Show("参数配置失败！");
                    return;
                }

                int enableBit = control.EnableBit;
                int userValue = Convert.ToInt32(arg.Message);
                int mask = 0;
                // Builds a 16-bit mask with every bit set except enableBit; for bit 3 this is
                // 0xFFF7.
                for (int i = 0; i < 16; i++)
                {
                    if (i == enableBit)
                        continue;

                    mask += (int)Math.Pow(2, i);
                }
                Console.WriteLine(value);
                // Clears the terminal's bit and adds the new one: value 0x0012, bit 3, userValue 1
                // gives (0x0012 & 0xFFF7) + 8 = 0x001A.
                value = (ushort)((value & mask) + (userValue << enableBit));
                Console.WriteLine(value);

                ret = Mediator.Write((ushort)addr, value);
                if (ret != 0)
                {
                    MessageBox.Show("参数配置失败！");
                    return;
                }
            }
            else if (arg.Type == "FIL") // 滤波器
            {
                int value = Convert.ToInt32(arg.Message);
                int ret = Mediator.Write((ushort)addr, (ushort)value);
                if (ret != 0)
                {
                    MessageBox.Show("参数配置失败！");
                    return;
                }
            }
        }

        /// <summary>
        /// Unlike ReadParameter, this path ignores PublicInfo.DgvRefresh and always reads when
        /// connected.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (Mediator == null)
            {
                // 提示未连接串口
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            ReadTerminals();
        }

        /// <summary>
        /// 导出驱动器参数
        /// </summary>
        /// <returns></returns>
        public List<Models.ParamData> ExportParameters()
        {
            // Each terminal gives a function row and a level row, plus a filter row only when
            // FilterVisible is set, so output terminals export two rows.
            List<Models.ParamData> list = new List<Models.ParamData>();
            foreach (var item in groupBox1.Controls)
            {
                InputControl3 control = item as InputControl3;

                if (control == null)
                {
                    continue;
                }

                if (!control.Visibl1)
                {
                    continue;
                }

                Models.ParamData param1 = new Models.ParamData();
                param1.DriveName = PublicInfo.BUS1Type;
                param1.ModuleName = this.Name;
                param1.GroupName = "功能选择";
                // Strips "功能：" from the Title: "输入端子X0功能：" becomes "输入端子X0功能", and the other rows
                // get "高电平有效" and "滤波". Import matches on these same names.
                param1.Name = string.Format("{0}功能", control.Title.Replace("功能：", ""));
                param1.Address = control.FuncAddr;
                param1.Value = control.FuncType;
                list.Add(param1);

                Models.ParamData param2 = new Models.ParamData();
                param2.DriveName = PublicInfo.BUS1Type;
                param2.ModuleName = this.Name;
                param2.GroupName = "有效电平";
                param2.Name = string.Format("{0}高电平有效", control.Title.Replace("功能：", ""));
                param2.Address = control.EnableAddr;
                param2.Value = control.Checked ? 1 : 0;
                // StartBit and Length mark the single bit this terminal owns in the shared enable
                // word.
                param2.StartBit = (ushort)(control.EnableBit);
                param2.Length = 1;
                list.Add(param2);

                Models.ParamData param3 = new Models.ParamData();
                param3.DriveName = PublicInfo.BUS1Type;
                param3.ModuleName = this.Name;
                param3.GroupName = "滤波值";
                param3.Name = string.Format("{0}滤波", control.Title.Replace("功能：", ""));
                param3.Address = control.FiltAddr;
                param3.Value = control.Filter;
                if (control.FilterVisible)
                    list.Add(param3);
            }

            // OrderBy is stable, so rows are grouped by GroupName and keep control order within
            // each group. That order is Y3 to Y0, then X7 to X0, because docked-top controls were
            // added in reverse.
            return list.OrderBy(m => m.GroupName).ToList();
        }

        /// <summary>
        /// 导入驱动器参数
        /// </summary>
        /// <param name="list"></param>
        public void ImportParameters(List<Models.ParamData> list)
        {
            // this.Name is set to "IOConfigModule2" in InitializeComponent, so only rows exported
            // under that module name are applied.
            List<Models.ParamData> driverList = list.Where(m => m.ModuleName == this.Name).ToList();

            foreach (var item in groupBox1.Controls)
            {
                InputControl3 control = item as InputControl3;

                if (control == null)
                {
                    continue;
                }

                // Like export, this filters on Visibl1: Visible also reads false while the page is
                // not shown.
                if (!control.Visibl1)
                {
                    continue;
                }

                // A function or level entry the list lacks (e.g. a file from a model with hidden
                // terminals) makes FirstOrDefault return null; the terminal then keeps its value.
                ushort value = (ushort)Convert.ToInt32(driverList.Where(m => m.Name == string.Format("{0}功能", control.Title.Replace("功能：", ""))).FirstOrDefault()?.Value ?? control.FuncType);
                control.FuncType = value;
                value = (ushort)Convert.ToInt32(driverList.Where(m => m.Name == string.Format("{0}高电平有效", control.Title.Replace("功能：", ""))).FirstOrDefault()?.Value ?? (control.Checked ? 1 : 0));
                control.Checked = Convert.ToBoolean(value);

                // Output terminals export no filter row, so for them this lookup finds nothing and
                // the loop moves on with the filter unchanged.
                var filterEntry = driverList.Where(m => m.Name == string.Format("{0}滤波", control.Title.Replace("功能：", ""))).FirstOrDefault();
                if (filterEntry == null) continue;
                value = (ushort)Convert.ToInt32(filterEntry.Value);
                control.Filter = Convert.ToInt32(value);
            }
        }

    }
}
