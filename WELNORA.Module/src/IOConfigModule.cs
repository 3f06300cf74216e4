/*
 * Displays the drive's terminal settings: each InputControl2 in groupBox1 is tied to a function
 * register (FuncAddr) and to one bit (EnableBit) of an enable word (EnableAddr). The constructor
 * subscribes every terminal's Callback to CallBackController and then runs IOControlInit.
 * SetMediator queues IOControlInit and ReadParameter on the UI thread once a mediator exists.
 * ReadTerminals pulls register values through Mediator into the controls, and CallBackController
 * writes user edits back. ExportParameters and ImportParameters carry the same values as ParamData
 * lists. All of these walk only the direct children of groupBox1 and skip anything that is not an
 * InputControl2, so the Panels and the button are ignored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Controls;
using WELNORA.Models;

namespace WELNORA.Module
{
    public partial class IOConfigModule : ModuleBase,IModule,IBusParam
    {
       

        /// <summary>
        /// The cast in the loop skips panel1 and panel3, so only the 14 terminal controls get the
        /// handler. IOControlInit runs here with whatever PublicInfo.BUS1Type holds at construction
        /// time.
        /// </summary>
        public IOConfigModule()
        {
            InitializeComponent();

            foreach (var e in groupBox1.Controls)
            {
                var t = e as InputControl2;
                if (t == null) continue;
                t.Callback += CallBackController;
            }

            IOControlInit();
        }
        
        /// <summary>
        /// BeginInvoke needs the control's window handle to exist. The queued work runs on the UI
        /// thread after SetMediator returns, with the new mediator already stored by the base call.
        /// </summary>
        public override void SetMediator(AbstractMediator mediator)
        {
            base.SetMediator(mediator);
            if (mediator!=null)
            {
                BeginInvoke(new Action(()=> {
                    // A second IOControlInit applies a BUS1Type set after construction. It only
                    // ever sets controls hidden and never sets one visible again.
                    IOControlInit();
                    ReadParameter();
                }));
            }
        }

        /// <summary>
        /// Hides terminals the connected drive type lacks and remaps bit and register numbers per
        /// type. Visible drives the layout; Visibl1 decides what ExportParameters and
        /// ImportParameters take.
        /// </summary>
        private void IOControlInit()
        {
            // For this type the designer's bits and addresses stay as they are. For example, X0
            // keeps bit 2 of 0x0040 and function register 0x0043.
            if (PublicInfo.BUS1Type== "SSD2505PR")
            {
                inputControl28_X5.Visible = false;
                inputControl29_X6.Visible = false;
                inputControl210_X7.Visible = false;
                inputControl214_Y3.Visible = false;
                inputControl28_X5.Visibl1 = false;
                inputControl29_X6.Visibl1 = false;
                inputControl210_X7.Visibl1 = false;
                inputControl214_Y3.Visibl1 = false;
            }
            else if (PublicInfo.BUS1Type == "SSD2608PR")
            {
                inputControl21_PU.Visible = false;
                inputControl22_DR.Visible = false;
                inputControl28_X5.Visible = false;
                inputControl29_X6.Visible = false;
                inputControl210_X7.Visible = false;
                inputControl214_Y3.Visible = false;
                inputControl21_PU.Visibl1 = false;
                inputControl22_DR.Visibl1 = false;
                inputControl28_X5.Visibl1 = false;
                inputControl29_X6.Visibl1 = false;
                inputControl210_X7.Visibl1 = false;
                inputControl214_Y3.Visibl1 = false;
                inputControl23_X0.EnableBit =0;
                inputControl24_X1.EnableBit = 1;
                inputControl25_X2.EnableBit = 2;
                inputControl26_X3.EnableBit = 3;
                inputControl27_X4.EnableBit = 4;
                inputControl23_X0.FuncAddr = "0x0041";
                inputControl24_X1.FuncAddr = "0x0042";
                inputControl25_X2.FuncAddr = "0x0043";
                inputControl26_X3.FuncAddr = "0x0044";
                inputControl27_X4.FuncAddr = "0x0045";
            }
            else if (PublicInfo.BUS1Type == "ESS57-R")
            {
                inputControl21_PU.Visible = false;
                inputControl22_DR.Visible = false;
                inputControl27_X4.Visible = false;
                inputControl28_X5.Visible = false;
                inputControl29_X6.Visible = false;
                inputControl210_X7.Visible = false;
                inputControl213_Y2.Visible = false;
                inputControl214_Y3.Visible = false;
                inputControl21_PU.Visibl1 = false;
                inputControl22_DR.Visibl1 = false;
                inputControl27_X4.Visibl1 = false;
                inputControl28_X5.Visibl1 = false;
                inputControl29_X6.Visibl1 = false;
                inputControl210_X7.Visibl1 = false;
                inputControl213_Y2.Visibl1 = false;
                inputControl214_Y3.Visibl1 = false;
                inputControl23_X0.EnableBit = 0;
                inputControl24_X1.EnableBit = 1;
                inputControl25_X2.EnableBit = 2;
                inputControl26_X3.EnableBit = 3;

            }
            else if (PublicInfo.BUS1Type == "YSS57-R")
            {
                inputControl21_PU.Visible = false;
                inputControl22_DR.Visible = false;
                inputControl210_X7.Visible = false;
                inputControl214_Y3.Visible = false;
                inputControl21_PU.Visibl1 = false;
                inputControl22_DR.Visibl1 = false;
                inputControl210_X7.Visibl1 = false;
                inputControl214_Y3.Visibl1 = false;
                inputControl23_X0.EnableBit = 0;
                inputControl24_X1.EnableBit = 1;
                inputControl25_X2.EnableBit = 2;
                inputControl26_X3.EnableBit = 3;
                inputControl27_X4.EnableBit = 4;
                inputControl28_X5.EnableBit = 5;
                inputControl29_X6.EnableBit = 6;
            }
            else if (PublicInfo.BUS1Type == "YKD2204PR")
            {
                inputControl21_PU.Visible = false;
                inputControl22_DR.Visible = false;
                inputControl27_X4.Visible = false;
                inputControl28_X5.Visible = false;
                inputControl29_X6.Visible = false;
                inputControl210_X7.Visible = false;
                inputControl213_Y2.Visible = false;
                inputControl214_Y3.Visible = false;
                inputControl21_PU.Visibl1 = false;
                inputControl22_DR.Visibl1 = false;
                inputControl27_X4.Visibl1 = false;
                inputControl28_X5.Visibl1 = false;
                inputControl29_X6.Visibl1 = false;
                inputControl210_X7.Visibl1 = false;
                inputControl213_Y2.Visibl1 = false;
                inputControl214_Y3.Visibl1 = false;
                inputControl23_X0.EnableBit = 0;
                inputControl24_X1.EnableBit = 1;
                inputControl25_X2.EnableBit = 2;
                inputControl26_X3.EnableBit = 3;

            }
            // Setting Size raises a layout pass on groupBox1, so the docked controls that are
            // still visible close up over the hidden ones.
            groupBox1.Size = new Size(groupBox1.Size.Width + 1, groupBox1.Size.Height);
        }

        /// <summary>
        /// Returns an empty string in both paths. The drive is read only while
        /// PublicInfo.DgvRefresh is true.
        /// </summary>
        public override string ReadParameter()
        {
            if (!PublicInfo.DgvRefresh)
            {
                return string.Empty;
            }
            ReadTerminals();
            return string.Empty;
        }

        private void ReadTerminals()
        {
            // With no mediator it returns before any handler is detached, so the subscriptions
            // stay as they are.
            if (Mediator == null) return;
            foreach (var e in groupBox1.Controls)
            {
                var inputControl = e as InputControl2;
                if (inputControl == null) continue;
                // Detaching while the values are applied means any Callback raised when Checked or
                // FuncType is set does not reach CallBackController and write the value straight
                // back.
                inputControl.Callback -= CallBackController;
            }
            Dictionary<UInt16, UInt16> dict = new Dictionary<ushort, ushort>();
            
            // Several controls share one EnableAddr, so that word is read once per control and
            // overwritten in dict; the last read wins. A failed read stores nothing, so its controls
            // keep what they show.
            foreach (var e in groupBox1.Controls)
            {
                // The pause comes before the type check, so it runs for all 16 children, panels
                // included: about 160 ms per refresh, on whichever thread called.
                System.Threading.Thread.Sleep(10);
                var inputControl = e as InputControl2;
                if (inputControl == null) continue;
                UInt16 value = 0;
                // Addresses are hex strings parsed in base 16; "0x0040" gives 64.
                UInt16 addr = Convert.ToUInt16(inputControl.EnableAddr, 16);
                int status = Mediator.Read(addr, ref value);
                if (status == 0) dict[addr] = value;
                addr = Convert.ToUInt16(inputControl.FuncAddr, 16);
                // value is reused; a failed read may leave the previous register's number in it,
                // but nothing is stored for that address.
                status = Mediator.Read(addr, ref value);
                if (status == 0) dict[addr] = value;
            }
            // Applies the values on the UI thread. Invoke waits for it, so the handlers are
            // reattached below only after the values are in the controls.
            Action m = () =>
             {
                 foreach (var e in groupBox1.Controls)
                 {
                     var inputControl = e as InputControl2;
                     if (inputControl == null) continue;
                     UInt16 value = 0;
                     UInt16 addr = Convert.ToUInt16(inputControl.EnableAddr, 16);
                     if (dict.ContainsKey(addr))
                     {
                         value = dict[addr];
                         // Takes bit EnableBit of the stored word. For a word of 0x0005 and bit 2,
                         // (5 >> 2) & 1 = 1, so Checked becomes true.
                         int inverted = ((value >> inputControl.EnableBit) & 1);
                         inputControl.Checked = Convert.ToBoolean(inverted);
                     }
                     addr = Convert.ToUInt16(inputControl.FuncAddr, 16);
                     if (dict.ContainsKey(addr))
                     {
                         value = dict[addr];
                         // The register value is assigned unchanged as the control's function
                         // number.
                         inputControl.FuncType = value;
                     }
                 }
            };

            // From btnRefresh or the BeginInvoke in SetMediator the call is already on the UI
            // thread, so m runs directly.
            if (this.InvokeRequired)
            {
                this.Invoke(m);
            }
            else
            {
                m();
            }

            foreach (var e in groupBox1.Controls)
            {
                var inputControl = e as InputControl2;
                if (inputControl == null) continue;
                inputControl.Callback += CallBackController;
            }
        }

        /// <summary>
        /// StartModule and CloseModule do nothing here.
        /// </summary>
        public void StartModule()
        {
        }

        public void CloseModule()
        {
        }

        /// <summary>
        /// Handles a user edit from one terminal control. Type "FUN" writes Message to the register
        /// as a whole, "BIT" changes a single bit of the register, and any other Type writes
        /// nothing.
        /// </summary>
        private void CallBackController(object sender, EventArgs e)
        {
            InputEventArgs inputEvent = e as InputEventArgs;
            var inputControl = sender as InputControl2;
            if (Mediator==null)
            {
                System.Windows.Forms.MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            // The message box check runs first, so with no mediator even a wrong argument type
            // only shows the message.
            if (inputEvent==null)
                throw new ArgumentNullException("EventArgs");
            int addr = Convert.ToInt32(inputEvent.Address, 16);
            int content;
            int status;
            if (inputEvent.Type=="FUN")
            {
                // Message is parsed as a decimal number and cut to 16 bits by the cast.
                content = Convert.ToInt32(inputEvent.Message);
                status = Mediator.Write((UInt16)addr, (UInt16)content);
                if (status!=0)
                {
                    MessageBox.Show("参数配置失败！");
                }
            }
            else if (inputEvent.Type=="BIT")
            {
                UInt16 word = 0;
                // The current word is read first so the other 15 enable bits keep their values. If
                // the read fails, nothing is written.
                status = Mediator.Read((UInt16)addr, ref word);
                if (status != 0)
                {
                    MessageBox.Show("参数配置失败！");
                    return;
                }
                int bit = Convert.ToInt32(inputEvent.Bit);
                int messageBit = Convert.ToInt32(inputEvent.Message);
                int mask = 0;
                // Builds a 16-bit mask with every bit set except the target; bit 2 gives 0xFFFB. A
                // bit outside 0 to 15 leaves 0xFFFF.
                for (int i = 0; i < 16; i++)
                {
                    if (i == bit)
                    {
                        continue;
                    }
                    mask += (1 << i);
                }

                // Clears bit `bit` with the mask, then adds the new bit; OR-free addition works
                // only because the bit was just cleared and messageBit is 0 or 1. Example: word
                // 0x0005, bit 2, messageBit 0 gives 0x0001; messageBit 1 gives 0x0005.
                word = (UInt16)((word & mask) + (messageBit << bit));
                status = Mediator.Write((UInt16)addr, word);
                if (status != 0)
                {
                    MessageBox.Show("参数配置失败！");
                }
            }
            


        } 


        /// <summary>
        /// Wired to the Y3 control's Load event in the designer; it has no body.
        /// </summary>
        private void inputControl214_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike ReadParameter, this reads the drive whatever the value of DgvRefresh.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (Mediator == null)
            {
                System.Windows.Forms.MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            ReadTerminals();
        }

        /// <summary>
        /// Emits two entries per control with Visibl1 set: one for the whole function register and
        /// one for the one-bit level inversion. The name drops "功能：" from Title, so "输入端子PU功能："
        /// becomes "输入端子PU功能". A title without that text, such as "输出端子Y3端子：", becomes
        /// "输出端子Y3端子：功能".
        /// </summary>
        public List<ParamData> ExportParameters()
        {
            List<ParamData> list = new List<ParamData>();
            foreach (var e in groupBox1.Controls)
            {
                var f = e as InputControl2;
                if (f == null) continue;
                if (!f.Visibl1) continue;
                var data = new ParamData();
                data.DriveName = PublicInfo.BUS1Type;
                data.ModuleName = this.Name;
                data.GroupName = "功能选择";
                data.Name = string.Format("{0}功能", f.Title.Replace("功能：", ""));
                data.Address = f.FuncAddr;
                data.Value = f.FuncType;
                list.Add(data);
                var data1 = new ParamData();
                data1.DriveName = PublicInfo.BUS1Type;
                data1.ModuleName = this.Name;
                data1.GroupName = "电平反转";
                data1.Name = string.Format("{0}电平反转", f.Title.Replace("功能：", ""));
                data1.Address = f.EnableAddr;
                data1.Value = Convert.ToUInt16(f.Checked?1:0);
                data1.StartBit = f.EnableBit;
                data1.Length = 1;
                list.Add(data1);
            }
            // OrderBy is stable, so within each group the entries keep the order in
            // groupBox1.Controls, which follows the designer's Add calls.
            return list.OrderBy(m => m.GroupName).ToList();
        }

        /// <summary>
        /// Entries are chosen by ModuleName, which equals the designer-set Name "IOConfigModule",
        /// and then by the same names ExportParameters builds. DriveName is not compared.
        /// </summary>
        public void ImportParameters(List<ParamData> list)
        {
            var plist = list.Where(m => m.ModuleName == this.Name).ToList();
            foreach (var e in groupBox1.Controls)
            {
                var f = e as InputControl2;
                if (f == null) continue;
                // Import filters on Visibl1 as export does: Visible also reads false while the page
                // is not shown. It sets only the control values; any write to the drive depends on
                // the control raising Callback.
                if (!f.Visibl1) continue;
                var funcEntry = plist.Where(m => m.Name == string.Format("{0}功能", f.Title.Replace("功能：", ""))).FirstOrDefault();
                // FirstOrDefault returns null when the list has no entry with this name, e.g. from
                // another drive type; the control then keeps its value.
                UInt16 funcType = Convert.ToUInt16(funcEntry?.Value ?? f.FuncType);
                f.FuncType = funcType;
                var levelEntry = plist.Where(m => m.Name == string.Format("{0}电平反转", f.Title.Replace("功能：", ""))).FirstOrDefault();
                // Any nonzero stored level value turns Checked on.
                UInt16 value = Convert.ToUInt16(levelEntry?.Value ?? (f.Checked ? 1 : 0));
                f.Checked = Convert.ToBoolean(value);
                
            }
            
        }

    }
}
