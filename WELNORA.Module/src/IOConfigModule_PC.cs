/*
 * A settings page that maps each terminal row onto two driver registers: a function code register,
 * and one bit in an inversion word that the rows share. The constructor builds the designer
 * layout, then IOControlInit remaps addresses, bits and visibility for PublicInfo.BUS1Type, and
 * only then attaches CallBackController. Once a mediator is set, ReadTerminals detaches the
 * callbacks, reads every row's registers into a dictionary, applies the values on the UI thread
 * and reattaches the callbacks. Each later edit to a row goes through CallBackController as a
 * single write or a read-modify-write. ExportParameters and ImportParameters turn rows into
 * ParamData entries, using names built from each row's Title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Controls;
using WELNORA.Motion;
using WELNORA.Models;

namespace WELNORA.Module
{
    /// <summary>
    /// Settings page for the input and output terminals: one InputControl2 row per terminal,
    /// holding a function code register and an inversion bit in a shared register.
    /// </summary>
    public class IOConfigModule_PC : ModuleBase, IModule, IBusParam
    {
         /// <summary>
         /// Output function list for the YKD cards. The list index is the code written to the
         /// driver, so entries must stay in code order.
         /// </summary>
         string[] YKDItems = new string[] { "0：未定义", "1：报警信号", "2: 刹车信号", "3：驱动器状态信号", "4：回原点完成信号", "5：到位信号" };//ykd打包包含不可用功能,故改变数组
        /// <summary>
        /// Callbacks are attached only after IOControlInit has adjusted addresses and visibility,
        /// so those setup changes never reach the driver.
        /// </summary>
        public IOConfigModule_PC()
        {
            // InitializeComponent must run first, because IOControlInit assigns to the row fields
            // it creates and overrides the designer values it sets.
            InitializeComponent();
            IOControlInit();
            // groupBox1 also holds panel1 and panel3, so the cast filters to the 14 InputControl2
            // rows. Rows hidden by IOControlInit are subscribed as well.
            foreach (var c in groupBox1.Controls)
            {
                var control = c as InputControl2;
                if (control != null) control.Callback += CallBackController;
            }
        }

        /// <summary>
        /// The first read is queued with BeginInvoke rather than run inline, so it happens after
        /// the current UI message has finished.
        /// </summary>
        public override void SetMediator(AbstractMediator mediator)
        {
            base.SetMediator(mediator);
            // With a null mediator no read is queued, and the rows keep their current values.
            if (mediator != null)
            {
                this.BeginInvoke(new Action(() =>
                {
                    ReadParameter();
                }));
            }
        }

        /// <summary>
        /// 根据控制卡类型不同，控件显示不同
        /// </summary>
        private void IOControlInit()
        {
            // Each card model remaps the function register addresses and inversion bit positions
            // set in the designer, and hides the terminals it lacks. Rows that no branch touches
            // keep their designer values.
            if (PublicInfo.BUS1Type == "YSS57-C")
            {

                // Example of the shift: X0's designer values are register 0x0167 and bit 2, and
                // here it takes 0x0165 and bit 0, the slot PU has in the designer. X1 to X6 move
                // down two slots in the same way.
                inputControl21_PU.Visible = false;//设置不可见
                inputControl22_DR.Visible = false;
                inputControl23_X7.Visible = false;
                inputControl23_X0.FuncAddr = "0x0165";//设置X地址
                inputControl24_X1.FuncAddr = "0x0166";
                inputControl25_X2.FuncAddr = "0x0167";
                inputControl26_X3.FuncAddr = "0x0168";
                inputControl27_X4.FuncAddr = "0x0169";
                inputControl21_X5.FuncAddr = "0x0170";
                inputControl22_X6.FuncAddr = "0x0171";
                inputControl23_X0.EnableBit = 0;//设置有效位地址
                inputControl24_X1.EnableBit = 1;
                inputControl25_X2.EnableBit = 2;
                inputControl26_X3.EnableBit = 3;
                inputControl27_X4.EnableBit = 4;
                inputControl21_X5.EnableBit = 5;
                inputControl22_X6.EnableBit = 6;
                inputControl21_Y3.Visible = false;
            }
            else if (PublicInfo.BUS1Type == "ESS57-C")
            {
                
                // The addresses and bits of X4 to X6 are still assigned although those rows are
                // hidden, and ReadTerminals reads hidden rows too.
                inputControl21_PU.Visible = false;
                inputControl22_DR.Visible = false;
                inputControl27_X4.Visible = false;
                inputControl21_X5.Visible = false;
                inputControl22_X6.Visible = false;
                inputControl23_X7.Visible = false;
                inputControl213_Y2.Visible = false;
                inputControl21_Y3.Visible = false;
                inputControl23_X0.FuncAddr = "0x0165";//设置X地址
                inputControl24_X1.FuncAddr = "0x0166";
                inputControl25_X2.FuncAddr = "0x0167";
                inputControl26_X3.FuncAddr = "0x0168";
                inputControl27_X4.FuncAddr = "0x0169";
                inputControl21_X5.FuncAddr = "0x0170";
                inputControl22_X6.FuncAddr = "0x0171";
                inputControl23_X0.EnableBit = 0;//设置有效位地址
                inputControl24_X1.EnableBit = 1;
                inputControl25_X2.EnableBit = 2;
                inputControl26_X3.EnableBit = 3;
                inputControl27_X4.EnableBit = 4;
                inputControl21_X5.EnableBit = 5;
                inputControl22_X6.EnableBit = 6;
                
            }
            else if (PublicInfo.BUS1Type == "SSD2505PC")
            {
                // No addresses change here, so PU and DR keep 0x0165 and 0x0166 with bits 0 and 1,
                // and X0 to X4 keep 0x0167 to 0x0171 with bits 2 to 6.
                inputControl21_X5.Visible = false;//设置不可见
                inputControl22_X6.Visible = false;
                inputControl23_X7.Visible = false;
                inputControl21_Y3.Visible = false;
                

            }
            else if (PublicInfo.BUS1Type == "SSD2608PC")
            {

                // The hidden X5 and X6 keep their designer registers 0x0200 and 0x0201 with bits 7
                // and 8, since only X0 to X4 are remapped.
                inputControl21_PU.Visible = false;//设置不可见
                inputControl22_DR.Visible = false;
                inputControl21_X5.Visible = false;
                inputControl22_X6.Visible = false;
                inputControl23_X7.Visible = false;
                inputControl21_Y3.Visible = false;
                inputControl23_X0.EnableBit = 0;//设置有效位地址
                inputControl24_X1.EnableBit = 1;
                inputControl25_X2.EnableBit = 2;
                inputControl26_X3.EnableBit = 3;
                inputControl27_X4.EnableBit = 4;
                inputControl23_X0.FuncAddr = "0x0165";//设置X地址
                inputControl24_X1.FuncAddr = "0x0166";
                inputControl25_X2.FuncAddr = "0x0167";
                inputControl26_X3.FuncAddr = "0x0168";
                inputControl27_X4.FuncAddr = "0x0169";

            }
            else if (PublicInfo.BUS1Type == "YKD2405PC" || PublicInfo.BUS1Type == "YKD2608PC")
            {
                //输入输出特殊,故改变
                inputControl21_PU.EnableBit = 8;
                // On YKD cards PU and DR move to bits 8 and 9 of the input inversion register, and
                // their function registers come after X7.
                inputControl22_DR.EnableBit = 9;
                // No row is hidden on YKD cards, and X0 to X7 take bits 0 to 7, the reverse of the
                // designer layout where PU and DR hold bits 0 and 1.
                inputControl23_X0.EnableBit = 0;//设置有效位地址
                inputControl24_X1.EnableBit = 1;
                inputControl25_X2.EnableBit = 2;
                inputControl26_X3.EnableBit = 3;
                inputControl27_X4.EnableBit = 4;
                inputControl21_X5.EnableBit = 5;
                inputControl22_X6.EnableBit = 6;
                inputControl23_X7.EnableBit = 7;

                inputControl23_X0.FuncAddr = "0x0165";
                inputControl24_X1.FuncAddr = "0x0166";
                inputControl25_X2.FuncAddr = "0x0167";
                inputControl26_X3.FuncAddr = "0x0168";
                inputControl27_X4.FuncAddr = "0x0169";
                inputControl21_X5.FuncAddr = "0x0170";
                inputControl22_X6.FuncAddr = "0x0171";
                inputControl23_X7.FuncAddr = "0x0200";
                inputControl21_PU.FuncAddr = "0x0201";
                inputControl22_DR.FuncAddr = "0x0202";
                // The designer lists for Y0 to Y3 have five entries and YKDItems has six, and the
                // two lists differ from index 2 on. The same stored code therefore shows a
                // different entry depending on which list is loaded.
                inputControl211_Y0.Items = YKDItems;
                inputControl212_Y1.Items = YKDItems ;
                inputControl213_Y2.Items = YKDItems;
                inputControl21_Y3.Items = YKDItems;



            }
        }
        /// <summary>
        /// Reads only while PublicInfo.DgvRefresh allows refreshing. Always returns an empty
        /// string.
        /// </summary>
        public override string ReadParameter()
        {
            //只有在参数刷新允许的时候，才进行刷新
            if (!PublicInfo.DgvRefresh) return string.Empty;
            // Callers get no data through the return value; the values go straight into the
            // controls.
            ReadTerminals();
            return string.Empty;
        }
        /// <summary>
        /// 主动读取数据，如果控件之间有连接，那么需要关闭
        /// </summary>
      
        private void ReadTerminals()
        {
            // Returning here leaves the callbacks attached, because they are detached only below.
            if (Mediator == null) return;
            foreach (var item in groupBox1.Controls)
            {
                var control = item as InputControl2;
                // Setting Checked and FuncType below could raise Callback. With the handler
                // detached, values loaded from the driver are not written back to it.
                if (control != null) control.Callback -= CallBackController;
            }
            // Keyed by register address. Rows share one inversion register (0x0164 for inputs,
            // 0x0172 for outputs), so repeated reads of it overwrite a single entry. Each row then
            // takes its own bit from that word.
            Dictionary<ushort, ushort> dict = new Dictionary<ushort, ushort>();
            // The sleep comes before the type check, so panel1 and panel3 also cost 10 ms each.
            // The 16 children take about 160 ms, and this blocks the calling thread.
            foreach (var item in groupBox1.Controls)
            {
                // Spaces the bus reads 10 ms apart for each row.
                Thread.Sleep(10);
                var control = item as InputControl2;
                if (control == null) continue;
                // valueRead is reused for both reads, and a failed read's value is dropped because
                // only status 0 is stored.
                ushort valueRead = 0x00;
                // Convert.ToInt32 with base 16 accepts the "0x" prefix, so "0x0164" gives 356.
                ushort address = (ushort)Convert.ToInt32(control.EnableAddr, 16);
                var status = Mediator.Read(address, ref valueRead);
                // Only a successful read is stored, so a failed one leaves its row as it is.
                if (status == 0) dict[address] = valueRead;
                // Every row reads its shared inversion word again: 14 rows give 28 reads, hidden
                // rows included. The last successful read of a shared word is the one kept.
                address = (ushort)Convert.ToInt32(control.FuncAddr, 16);
                status = Mediator.Read(address, ref valueRead);
                if (status == 0) dict[address] = valueRead;
            }
            // Applying values touches controls, so this part runs on the UI thread. The bus reads
            // above may run on another thread; Invoke waits, so the handlers are reattached below
            // only after the values are applied.
            Action action = () =>
            {
                // Hidden rows are updated too, since the loop filters only by type.
                foreach (var item in groupBox1.Controls)
                {
                    var control = item as InputControl2;
                    if (control == null) continue;
                    ushort valueRead = 0x00;
                    ushort address = (ushort)Convert.ToInt32(control.EnableAddr, 16);

                    // If every read of a row's inversion word failed, the checkbox keeps its
                    // previous state.
                    if (dict.ContainsKey(address))
                    {
                        valueRead = dict[address];
                        // Example: word 0x0024 with EnableBit 2 gives (0x24 >> 2) & 1 = 1, so the
                        // box is checked.
                        var bittest = (valueRead >> control.EnableBit) & 0x0001;
                        control.Checked = Convert.ToBoolean(bittest);
                    }
                    address = (ushort)Convert.ToInt32(control.FuncAddr, 16);
                    if (dict.ContainsKey(address))
                    {
                        valueRead = dict[address];
                        // FuncType gets the raw register value, with no check against the number
                        // of Items.
                        control.FuncType = valueRead;
                    }
                }
            };
            // When called through SetMediator or btnRefresh this already runs on the UI thread, so
            // the action runs inline. The Invoke branch serves callers on other threads.
            if (this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }

            // Each detach above is paired with this attach, so each row keeps exactly one
            // subscription across repeated refreshes.
            foreach (var item in groupBox1.Controls)
            {
                var control = item as InputControl2;
                if (control != null) control.Callback += CallBackController;
            }
        }
       /// <summary>
       /// 启动模块
       /// </summary>
        public void StartModule()
        {
        }
        /// <summary>
        /// 关闭模块
        /// </summary>
        public void CloseModule()
        {
        }
        /// <summary>
        /// Writes a single row change to the driver. "FUN" writes the function code directly. "BIT"
        /// changes one bit of a shared register.
        /// </summary>
        private void CallBackController(object sender, EventArgs e)
        {
            var args = e as InputEventArgs;
            var control = sender as InputControl2;
            if (Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            // The connection check comes first, so a missing mediator shows a message instead of
            // throwing.
            if (args == null) throw new ArgumentNullException("EventArgs");
            ushort valueRead = 0x00;
            // args.Address is a hex string parsed the same way as in ReadTerminals; for BIT it
            // names the shared word.
            int address = Convert.ToInt32(args.Address,16);  
            int status;
            // Types other than FUN and BIT fall through both branches, and nothing is written.
            if (args.Type == "FUN")
            {
                // Message is parsed as decimal, so "3" writes code 3. A failed write only shows a
                // message, and the control keeps the new selection.
                int valueWrite = Convert.ToInt32(args.Message);
                status = Mediator.Write((ushort)address, (ushort)valueWrite);
                if (status != 0)
                {
                    MessageBox.Show("参数配置失败！");
                }

            }
            //参数如果是bit位类型的，那么需要读取参数之后给相应的bit位赋值
            if (args.Type == "BIT")
            {
                valueRead = 0x00;
                // Read-modify-write keeps the other terminals' bits in the shared register. If the
                // read fails, nothing is written.
                status = Mediator.Read((ushort)address, ref valueRead);
                if (status != 0)
                {
                    MessageBox.Show("参数配置失败！");
                    return;
                }
                int bitnum = Convert.ToInt32(args.Bit);//bit位数会根据协议赋值,在控件中对应移位
                int val = Convert.ToInt32(args.Message);
                int mask = 0;
                // The mask has every bit from 0 to 15 set except bitnum. Example: bitnum 3 gives
                // 0xFFF7.
                for (int i = 0; i < 16; i++)
                {
                    if (i != bitnum) mask += 1 << i;
                }
                // Assumes Message is 0 or 1. Example: read 0x00FF, bit 3, value 0 gives 0x00F7. A
                // larger value would spill into neighbouring bits.
                valueRead = (ushort)((valueRead & mask) + (val << bitnum));
                // The written word is the whole register, so only bitnum changes compared with the
                // value just read.
                status = Mediator.Write((ushort)address, valueRead);
                if (status != 0)
                {
                    MessageBox.Show("参数配置失败！");
                    return;
                }
               
            }
        }

        private void inputControl214_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Manual refresh. Unlike ReadParameter, it ignores DgvRefresh.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // ReadTerminals would return silently without a mediator; this check adds a message
            // for the user.
            if (Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            // This also reattaches the callbacks, as every ReadTerminals run does.
            ReadTerminals();
        }

        /// <summary>
        /// Each shown row exports two entries: its function code, and its inversion bit with
        /// StartBit and Length 1. Names come from the row title without the "功能：" prefix, and
        /// ImportParameters matches on those names.
        /// </summary>
        public  List<ParamData> ExportParameters()
        {
            // Example of naming: Replace strips only "功能：". The title "输入端子PU功能：" gives "输入端子PU功能"
            // plus the suffix, while "输入端子X0端子：" keeps its text and gets the suffix appended.
            var result = new List<ParamData>();
            foreach (var c in groupBox1.Controls)
            {
                var control = c as InputControl2;
                if (control == null) continue;
                if (!control.Visibl1) continue;
                var data = new ParamData();
                // DriveName records the card type, whose remapped addresses are the ones written
                // to Address.
                data.DriveName = PublicInfo.BUS1Type;
                data.ModuleName = this.Name;
                data.GroupName = "功能选择";
                data.Name = $"{control.Title.Replace("功能：","")}功能";
                data.Address = control.FuncAddr;
                data.Value = control.FuncType;
                result.Add(data);
                var data2 = new ParamData();
                data2.DriveName = PublicInfo.BUS1Type;
                data2.ModuleName = this.Name;
                data2.GroupName = "电平反转";
                data2.Name = $"{control.Title.Replace("功能：", "")}电平反转";
                data2.Address = control.EnableAddr;
                // The bit is stored as 0 or 1, and StartBit and Length locate it within the word
                // at EnableAddr.
                data2.Value = control.Checked ? 1 : 0;
                data2.StartBit = control.EnableBit;
                data2.Length = 1;
                result.Add(data2);
            }
            // OrderBy is stable, so within each group the entries keep the control order of
            // groupBox1.
            return result.OrderBy(m => m.GroupName).ToList();
        }

        /// <summary>
        /// Sets the controls only. Values written here reach the driver through the callback only
        /// if the controls raise it when set.
        /// </summary>
        public  void ImportParameters(List<ParamData> list)
        {
            // Only entries whose ModuleName equals this page's Name apply.
            var myList = list.Where(m => m.ModuleName == Name).ToList();
            // Rows are walked in groupBox1's Controls order, the same order as in
            // ExportParameters.
            foreach (var c in groupBox1.Controls)
            {
                var control = c as InputControl2;
                if (control == null) continue;
                // The export flag, as in ExportParameters: Visible also reads false while the page is
                // not shown.
                if (!control.Visibl1) continue;
                // If no entry has the expected name, FirstOrDefault returns null and the row keeps
                // its value, so a partial list imports the rest.
                ushort funcType = (ushort)Convert.ToInt32(myList.Where(m => m.Name == $"{control.Title.Replace("功能：", "")}功能").FirstOrDefault()?.Value ?? control.FuncType);
                // The new value is set before the level lookup, and setting it may raise the row's
                // callback.
                control.FuncType = funcType;
                ushort level = (ushort)Convert.ToInt32(myList.Where(m => m.Name == $"{control.Title.Replace("功能：", "")}电平反转").FirstOrDefault()?.Value ?? (control.Checked ? 1 : 0));
                // Any nonzero stored value checks the box.
                control.Checked = Convert.ToBoolean(level);
            }
        }

        /// <summary>
        /// The container owns timer1, so disposing it also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // components is non-null after InitializeComponent, so a disposing call disposes the
            // timer along with the container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Children docked Top are laid out in reverse order of Controls.Add: panel3, added last,
        /// sits at the top (Y 17), then PU, DR, X0 to X7, panel1 and Y0 to Y3. Enumeration follows
        /// Add order, so every loop over groupBox1 visits Y3 first and PU last.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.inputControl21_Y3 = new WELNORA.Controls.InputControl2();
            this.inputControl213_Y2 = new WELNORA.Controls.InputControl2();
            this.inputControl212_Y1 = new WELNORA.Controls.InputControl2();
            this.inputControl211_Y0 = new WELNORA.Controls.InputControl2();
            this.panel1 = new System.Windows.Forms.Panel();
            this.inputControl23_X7 = new WELNORA.Controls.InputControl2();
            this.inputControl22_X6 = new WELNORA.Controls.InputControl2();
            this.inputControl21_X5 = new WELNORA.Controls.InputControl2();
            this.inputControl27_X4 = new WELNORA.Controls.InputControl2();
            this.inputControl26_X3 = new WELNORA.Controls.InputControl2();
            this.inputControl25_X2 = new WELNORA.Controls.InputControl2();
            this.inputControl24_X1 = new WELNORA.Controls.InputControl2();
            this.inputControl23_X0 = new WELNORA.Controls.InputControl2();
            this.inputControl22_DR = new WELNORA.Controls.InputControl2();
            this.inputControl21_PU = new WELNORA.Controls.InputControl2();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 500F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(906, 555);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.inputControl21_Y3);
            this.groupBox1.Controls.Add(this.inputControl213_Y2);
            this.groupBox1.Controls.Add(this.inputControl212_Y1);
            this.groupBox1.Controls.Add(this.inputControl211_Y0);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.inputControl23_X7);
            this.groupBox1.Controls.Add(this.inputControl22_X6);
            this.groupBox1.Controls.Add(this.inputControl21_X5);
            this.groupBox1.Controls.Add(this.inputControl27_X4);
            this.groupBox1.Controls.Add(this.inputControl26_X3);
            this.groupBox1.Controls.Add(this.inputControl25_X2);
            this.groupBox1.Controls.Add(this.inputControl24_X1);
            this.groupBox1.Controls.Add(this.inputControl23_X0);
            this.groupBox1.Controls.Add(this.inputControl22_DR);
            this.groupBox1.Controls.Add(this.inputControl21_PU);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Location = new System.Drawing.Point(206, 17);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(494, 520);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "输入输出端子配置";
            // 
            // inputControl21_Y3
            // 
            this.inputControl21_Y3.Checked = false;
            this.inputControl21_Y3.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl21_Y3.EnableAddr = "0x0172";
            this.inputControl21_Y3.EnableBit = 3;
            this.inputControl21_Y3.FuncAddr = "0x0203";
            this.inputControl21_Y3.FuncType = 0;
            this.inputControl21_Y3.Items = new string[] {
        "0：未定义",
        "1：报警信号",
        "2：驱动器状态信号",
        "3：回原点完成信号",
        "4：到位信号"};
            this.inputControl21_Y3.Location = new System.Drawing.Point(3, 388);
            this.inputControl21_Y3.Name = "inputControl21_Y3";
            this.inputControl21_Y3.Size = new System.Drawing.Size(488, 24);
            this.inputControl21_Y3.TabIndex = 19;
            this.inputControl21_Y3.Title = "输出端子Y3端子：";
            this.inputControl21_Y3.Visibl1 = true;
            // 
            // inputControl213_Y2
            // 
            this.inputControl213_Y2.Checked = false;
            this.inputControl213_Y2.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl213_Y2.EnableAddr = "0x0172";
            this.inputControl213_Y2.EnableBit = 2;
            this.inputControl213_Y2.FuncAddr = "0x0175";
            this.inputControl213_Y2.FuncType = 0;
            this.inputControl213_Y2.Items = new string[] {
        "0：未定义",
        "1：报警信号",
        "2：驱动器状态信号",
        "3：回原点完成信号",
        "4：到位信号"};
            this.inputControl213_Y2.Location = new System.Drawing.Point(3, 364);
            this.inputControl213_Y2.Name = "inputControl213_Y2";
            this.inputControl213_Y2.Size = new System.Drawing.Size(488, 24);
            this.inputControl213_Y2.TabIndex = 13;
            this.inputControl213_Y2.Title = "输出端子Y2端子：";
            this.inputControl213_Y2.Visibl1 = true;
            // 
            // inputControl212_Y1
            // 
            this.inputControl212_Y1.Checked = false;
            this.inputControl212_Y1.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl212_Y1.EnableAddr = "0x0172";
            this.inputControl212_Y1.EnableBit = 1;
            this.inputControl212_Y1.FuncAddr = "0x0174";
            this.inputControl212_Y1.FuncType = 0;
            this.inputControl212_Y1.Items = new string[] {
        "0：未定义",
        "1：报警信号",
        "2：驱动器状态信号",
        "3：回原点完成信号",
        "4：到位信号"};
            this.inputControl212_Y1.Location = new System.Drawing.Point(3, 340);
            this.inputControl212_Y1.Name = "inputControl212_Y1";
            this.inputControl212_Y1.Size = new System.Drawing.Size(488, 24);
            this.inputControl212_Y1.TabIndex = 12;
            this.inputControl212_Y1.Title = "输出端子Y1端子：";
            this.inputControl212_Y1.Visibl1 = true;
            // 
            // inputControl211_Y0
            // 
            this.inputControl211_Y0.Checked = false;
            this.inputControl211_Y0.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl211_Y0.EnableAddr = "0x0172";
            this.inputControl211_Y0.EnableBit = 0;
            this.inputControl211_Y0.FuncAddr = "0x0173";
            this.inputControl211_Y0.FuncType = 0;
            this.inputControl211_Y0.Items = new string[] {
        "0：未定义",
        "1：报警信号",
        "2：驱动器状态信号",
        "3：回原点完成信号",
        "4：到位信号"};
            this.inputControl211_Y0.Location = new System.Drawing.Point(3, 316);
            this.inputControl211_Y0.Name = "inputControl211_Y0";
            this.inputControl211_Y0.Size = new System.Drawing.Size(488, 24);
            this.inputControl211_Y0.TabIndex = 11;
            this.inputControl211_Y0.Title = "输出端子Y0端子：";
            this.inputControl211_Y0.Visibl1 = true;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 291);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(488, 25);
            this.panel1.TabIndex = 17;
            // 
            // inputControl23_X7
            // 
            this.inputControl23_X7.Checked = false;
            this.inputControl23_X7.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl23_X7.EnableAddr = "0x0164";
            this.inputControl23_X7.EnableBit = 9;
            this.inputControl23_X7.FuncAddr = "0x0202";
            this.inputControl23_X7.FuncType = 0;
            this.inputControl23_X7.Items = new string[] {
        "0：未定义",
        "1：原点信号",
        "2：正限位信号",
        "3：反限位信号",
        "4：电机使能信号",
        "5：电机释放信号",
        "6：报警清除信号",
        "7：恢复出厂信号",
        "8：停止信号",
        "9：急停信号",
        "10：位置模式运动",
        "11：速度模式运动",
        "12：JOG+运动",
        "13：JOG-运动",
        "14：回原点使能信号"};
            this.inputControl23_X7.Location = new System.Drawing.Point(3, 267);
            this.inputControl23_X7.Name = "inputControl23_X7";
            this.inputControl23_X7.Size = new System.Drawing.Size(488, 24);
            this.inputControl23_X7.TabIndex = 18;
            this.inputControl23_X7.Title = "输入端子X7端子：";
            this.inputControl23_X7.Visibl1 = true;
            // 
            // inputControl22_X6
            // 
            this.inputControl22_X6.Checked = false;
            this.inputControl22_X6.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl22_X6.EnableAddr = "0x0164";
            this.inputControl22_X6.EnableBit = 8;
            this.inputControl22_X6.FuncAddr = "0x0201";
            this.inputControl22_X6.FuncType = 0;
            this.inputControl22_X6.Items = new string[] {
        "0：未定义",
        "1：原点信号",
        "2：正限位信号",
        "3：反限位信号",
        "4：电机使能信号",
        "5：电机释放信号",
        "6：报警清除信号",
        "7：恢复出厂信号",
        "8：停止信号",
        "9：急停信号",
        "10：位置模式运动",
        "11：速度模式运动",
        "12：JOG+运动",
        "13：JOG-运动",
        "14：回原点使能信号"};
            this.inputControl22_X6.Location = new System.Drawing.Point(3, 243);
            this.inputControl22_X6.Name = "inputControl22_X6";
            this.inputControl22_X6.Size = new System.Drawing.Size(488, 24);
            this.inputControl22_X6.TabIndex = 14;
            this.inputControl22_X6.Title = "输入端子X6端子：";
            this.inputControl22_X6.Visibl1 = true;
            // 
            // inputControl21_X5
            // 
            this.inputControl21_X5.Checked = false;
            this.inputControl21_X5.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl21_X5.EnableAddr = "0x0164";
            this.inputControl21_X5.EnableBit = 7;
            this.inputControl21_X5.FuncAddr = "0x0200";
            this.inputControl21_X5.FuncType = 0;
            this.inputControl21_X5.Items = new string[] {
        "0：未定义",
        "1：原点信号",
        "2：正限位信号",
        "3：反限位信号",
        "4：电机使能信号",
        "5：电机释放信号",
        "6：报警清除信号",
        "7：恢复出厂信号",
        "8：停止信号",
        "9：急停信号",
        "10：位置模式运动",
        "11：速度模式运动",
        "12：JOG+运动",
        "13：JOG-运动",
        "14：回原点使能信号"};
            this.inputControl21_X5.Location = new System.Drawing.Point(3, 219);
            this.inputControl21_X5.Name = "inputControl21_X5";
            this.inputControl21_X5.Size = new System.Drawing.Size(488, 24);
            this.inputControl21_X5.TabIndex = 14;
            this.inputControl21_X5.Title = "输入端子X5端子：";
            this.inputControl21_X5.Visibl1 = true;
            // 
            // inputControl27_X4
            // 
            this.inputControl27_X4.Checked = false;
            this.inputControl27_X4.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl27_X4.EnableAddr = "0x0164";
            this.inputControl27_X4.EnableBit = 6;
            this.inputControl27_X4.FuncAddr = "0x0171";
            this.inputControl27_X4.FuncType = 0;
            this.inputControl27_X4.Items = new string[] {
        "0：未定义",
        "1：原点信号",
        "2：正限位信号",
        "3：反限位信号",
        "4：电机使能信号",
        "5：电机释放信号",
        "6：报警清除信号",
        "7：恢复出厂信号",
        "8：停止信号",
        "9：急停信号",
        "10：位置模式运动",
        "11：速度模式运动",
        "12：JOG+运动",
        "13：JOG-运动",
        "14：回原点使能信号"};
            this.inputControl27_X4.Location = new System.Drawing.Point(3, 195);
            this.inputControl27_X4.Name = "inputControl27_X4";
            this.inputControl27_X4.Size = new System.Drawing.Size(488, 24);
            this.inputControl27_X4.TabIndex = 6;
            this.inputControl27_X4.Title = "输入端子X4端子：";
            this.inputControl27_X4.Visibl1 = true;
            // 
            // inputControl26_X3
            // 
            this.inputControl26_X3.Checked = false;
            this.inputControl26_X3.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl26_X3.EnableAddr = "0x0164";
            this.inputControl26_X3.EnableBit = 5;
            this.inputControl26_X3.FuncAddr = "0x0170";
            this.inputControl26_X3.FuncType = 0;
            this.inputControl26_X3.Items = new string[] {
        "0：未定义",
        "1：原点信号",
        "2：正限位信号",
        "3：反限位信号",
        "4：电机使能信号",
        "5：电机释放信号",
        "6：报警清除信号",
        "7：恢复出厂信号",
        "8：停止信号",
        "9：急停信号",
        "10：位置模式运动",
        "11：速度模式运动",
        "12：JOG+运动",
        "13：JOG-运动",
        "14：回原点使能信号"};
            this.inputControl26_X3.Location = new System.Drawing.Point(3, 171);
            this.inputControl26_X3.Name = "inputControl26_X3";
            this.inputControl26_X3.Size = new System.Drawing.Size(488, 24);
            this.inputControl26_X3.TabIndex = 5;
            this.inputControl26_X3.Title = "输入端子X3端子：";
            this.inputControl26_X3.Visibl1 = true;
            // 
            // inputControl25_X2
            // 
            this.inputControl25_X2.Checked = false;
            this.inputControl25_X2.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl25_X2.EnableAddr = "0x0164";
            this.inputControl25_X2.EnableBit = 4;
            this.inputControl25_X2.FuncAddr = "0x0169";
            this.inputControl25_X2.FuncType = 0;
            this.inputControl25_X2.Items = new string[] {
        "0：未定义",
        "1：原点信号",
        "2：正限位信号",
        "3：反限位信号",
        "4：电机使能信号",
        "5：电机释放信号",
        "6：报警清除信号",
        "7：恢复出厂信号",
        "8：停止信号",
        "9：急停信号",
        "10：位置模式运动",
        "11：速度模式运动",
        "12：JOG+运动",
        "13：JOG-运动",
        "14：回原点使能信号"};
            this.inputControl25_X2.Location = new System.Drawing.Point(3, 147);
            this.inputControl25_X2.Name = "inputControl25_X2";
            this.inputControl25_X2.Size = new System.Drawing.Size(488, 24);
            this.inputControl25_X2.TabIndex = 4;
            this.inputControl25_X2.Title = "输入端子X2端子：";
            this.inputControl25_X2.Visibl1 = true;
            // 
            // inputControl24_X1
            // 
            this.inputControl24_X1.Checked = false;
            this.inputControl24_X1.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl24_X1.EnableAddr = "0x0164";
            this.inputControl24_X1.EnableBit = 3;
            this.inputControl24_X1.FuncAddr = "0x0168";
            this.inputControl24_X1.FuncType = 0;
            this.inputControl24_X1.Items = new string[] {
        "0：未定义",
        "1：原点信号",
        "2：正限位信号",
        "3：反限位信号",
        "4：电机使能信号",
        "5：电机释放信号",
        "6：报警清除信号",
        "7：恢复出厂信号",
        "8：停止信号",
        "9：急停信号",
        "10：位置模式运动",
        "11：速度模式运动",
        "12：JOG+运动",
        "13：JOG-运动",
        "14：回原点使能信号"};
            this.inputControl24_X1.Location = new System.Drawing.Point(3, 123);
            this.inputControl24_X1.Name = "inputControl24_X1";
            this.inputControl24_X1.Size = new System.Drawing.Size(488, 24);
            this.inputControl24_X1.TabIndex = 3;
            this.inputControl24_X1.Title = "输入端子X1端子：";
            this.inputControl24_X1.Visibl1 = true;
            // 
            // inputControl23_X0
            // 
            this.inputControl23_X0.Checked = false;
            this.inputControl23_X0.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl23_X0.EnableAddr = "0x0164";
            this.inputControl23_X0.EnableBit = 2;
            this.inputControl23_X0.FuncAddr = "0x0167";
            this.inputControl23_X0.FuncType = 0;
            this.inputControl23_X0.Items = new string[] {
        "0：未定义",
        "1：原点信号",
        "2：正限位信号",
        "3：反限位信号",
        "4：电机使能信号",
        "5：电机释放信号",
        "6：报警清除信号",
        "7：恢复出厂信号",
        "8：停止信号",
        "9：急停信号",
        "10：位置模式运动",
        "11：速度模式运动",
        "12：JOG+运动",
        "13：JOG-运动",
        "14：回原点使能信号"};
            this.inputControl23_X0.Location = new System.Drawing.Point(3, 99);
            this.inputControl23_X0.Name = "inputControl23_X0";
            this.inputControl23_X0.Size = new System.Drawing.Size(488, 24);
            this.inputControl23_X0.TabIndex = 2;
            this.inputControl23_X0.Title = "输入端子X0端子：";
            this.inputControl23_X0.Visibl1 = true;
            // 
            // inputControl22_DR
            // 
            this.inputControl22_DR.Checked = false;
            this.inputControl22_DR.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl22_DR.EnableAddr = "0x0164";
            this.inputControl22_DR.EnableBit = 1;
            this.inputControl22_DR.FuncAddr = "0x0166";
            this.inputControl22_DR.FuncType = 0;
            this.inputControl22_DR.Items = new string[] {
        "0：未定义",
        "1：原点信号",
        "2：正限位信号",
        "3：反限位信号",
        "4：电机使能信号",
        "5：电机释放信号",
        "6：报警清除信号",
        "7：恢复出厂信号",
        "8：停止信号",
        "9：急停信号",
        "10：位置模式运动",
        "11：速度模式运动",
        "12：JOG+运动",
        "13：JOG-运动",
        "14：回原点使能信号"};
            this.inputControl22_DR.Location = new System.Drawing.Point(3, 75);
            this.inputControl22_DR.Name = "inputControl22_DR";
            this.inputControl22_DR.Size = new System.Drawing.Size(488, 24);
            this.inputControl22_DR.TabIndex = 1;
            this.inputControl22_DR.Title = "输入端子DR功能：";
            this.inputControl22_DR.Visibl1 = true;
            // 
            // inputControl21_PU
            // 
            this.inputControl21_PU.Checked = false;
            this.inputControl21_PU.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl21_PU.EnableAddr = "0x0164";
            this.inputControl21_PU.EnableBit = 0;
            this.inputControl21_PU.FuncAddr = "0x0165";
            this.inputControl21_PU.FuncType = 0;
            this.inputControl21_PU.Items = new string[] {
        "0：未定义",
        "1：原点信号",
        "2：正限位信号",
        "3：反限位信号",
        "4：电机使能信号",
        "5：电机释放信号",
        "6：报警清除信号",
        "7：恢复出厂信号",
        "8：停止信号",
        "9：急停信号",
        "10：位置模式运动",
        "11：速度模式运动",
        "12：JOG+运动",
        "13：JOG-运动",
        "14：回原点使能信号"};
            this.inputControl21_PU.Location = new System.Drawing.Point(3, 51);
            this.inputControl21_PU.Name = "inputControl21_PU";
            this.inputControl21_PU.Size = new System.Drawing.Size(488, 24);
            this.inputControl21_PU.TabIndex = 0;
            this.inputControl21_PU.Title = "输入端子PU功能：";
            this.inputControl21_PU.Visibl1 = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnRefresh);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 17);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(488, 34);
            this.panel3.TabIndex = 16;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRefresh.Location = new System.Drawing.Point(0, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(106, 34);
            this.btnRefresh.TabIndex = 15;
            this.btnRefresh.Text = "刷新参数";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // IOConfigModule_PC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "IOConfigModule_PC";
            this.Size = new System.Drawing.Size(906, 555);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// groupBox1 sits in the fixed 500-pixel middle column, and the two 50% side columns keep
        /// it centred as the page resizes.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private WELNORA.Controls.InputControl2 inputControl21_PU;
        private WELNORA.Controls.InputControl2 inputControl24_X1;
        private WELNORA.Controls.InputControl2 inputControl23_X0;
        private WELNORA.Controls.InputControl2 inputControl22_DR;
        private WELNORA.Controls.InputControl2 inputControl213_Y2;
        private WELNORA.Controls.InputControl2 inputControl212_Y1;
        private WELNORA.Controls.InputControl2 inputControl211_Y0;
        private WELNORA.Controls.InputControl2 inputControl27_X4;
        private WELNORA.Controls.InputControl2 inputControl26_X3;
        private WELNORA.Controls.InputControl2 inputControl25_X2;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Timer timer1;
        private WELNORA.Controls.InputControl2 inputControl22_X6;
        private WELNORA.Controls.InputControl2 inputControl21_X5;
        private System.Windows.Forms.Panel panel1;
        private WELNORA.Controls.InputControl2 inputControl23_X7;
        private WELNORA.Controls.InputControl2 inputControl21_Y3;
    }
}
