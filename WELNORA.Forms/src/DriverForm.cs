/*
 * Lets the user pick a driver type from a combo box filled with the keys of Driver.Infos and, for
 * bus entries, a specific bus model from radio buttons, then saves the choice through GlobalHelper
 * settings. The constructor restores the saved language, type index and BUS1Type, and the OK
 * handler turns the selection into a form class name, a parameter file and related settings.
 * Language radio changes write the language setting and re-run LanguageHelper over the controls.
 * DriverForm_Neutral renames some bus models and hides others after every language change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using static WELNORA.Models.DriverManage;
using WELNORA.Common;
using WELNORA.Models;
using WELNORA.ErrorManage2;

namespace WELNORA.Forms
{
    public partial class DriverForm : Form
    {
        /// <summary>
        /// Order matters: the DataSource must be bound before SelectedIndex is restored so the
        /// index refers to the loaded keys, and restoring it raises comboBox1_SelectedIndexChanged,
        /// which decides whether the bus panel is shown.
        /// </summary>
        public DriverForm()
        {
            InitializeComponent();

            comboBox1.DataSource = Driver.Infos.Keys.ToList<string>();

            string language = GlobalHelper.ReadSettings("Language");
            
            // Any value other than "texten", including an empty setting, selects Chinese; checking
            // either radio raises the CheckedChanged handler here, so the language setting is
            // written back and the controls are retranslated during construction.
            if (language == "texten") 
            {
                rbEnglish.Checked = true;
            }
            else 
            {
                rbChinese.Checked = true;
            }

            string typeIndex = GlobalHelper.ReadSettings("TypeIndex");
            // An empty setting keeps the index chosen by the data binding; a non-numeric value
            // makes int.Parse throw.
            if (typeIndex != "") 
            {
                comboBox1.SelectedIndex = int.Parse(typeIndex);
            }

            PublicInfo.BUS1Type = GlobalHelper.ReadSettings("BUS1Type");
            // Saved values use hyphens ("YSS57-R") where control names use underscores; an
            // unmatched or empty value leaves the designer default, rbYKD2405PR, checked.
            if (PublicInfo.BUS1Type == "SSD2505PR")
            {
                rbSSD2505PR.Checked = true;
            }
            else if (PublicInfo.BUS1Type == "YSS57-R")
            {
                rbYSS57_R.Checked = true;
            }
            else if (PublicInfo.BUS1Type == "YKD2608PR")
            {
                rbYKD2608PR.Checked = true;
            }
            else if (PublicInfo.BUS1Type == "YKD2204PR")
            {
                rbYKD2204PR.Checked = true;
            }
            else if (PublicInfo.BUS1Type == "ESS57-R")
            {
                rbESS57_R.Checked = true;
            }
            else if (PublicInfo.BUS1Type == "YKD2405PE")
            {
                rbYKD2405PE.Checked = true;
            }
            else if (PublicInfo.BUS1Type == "YKD2405PR")
            {
                rbYKD2405PR.Checked = true;
            }
            else if (PublicInfo.BUS1Type == "SSD2608PR")
            {
                rbSSD2608PR.Checked = true;
            }
            else if (PublicInfo.BUS1Type == "SSD2505PC")
            {
                rbSSD2505PC.Checked = true;
            }
            else if (PublicInfo.BUS1Type == "SSD2608PC")
            {
                rbSSD2608PC.Checked = true;
            }
            else if (PublicInfo.BUS1Type == "YKD2405PC")
            {
                rbYKD2405PC.Checked = true;
            }
            else if (PublicInfo.BUS1Type == "YKD2608PC")
            {
                rbYKD2608PC.Checked = true;
            }
            else if (PublicInfo.BUS1Type == "YSS57-C")
            {
                rbYSS57_C.Checked = true;
            }
            else if (PublicInfo.BUS1Type == "ESS57-C")
            {
                rbESS57_C.Checked = true;
            }

            // Leaves only the six remaining models visible for custom builds.
            if (PublicInfo.Custom)
            {
                rbYKD2405PE.Visible = false;
                rbSSD2505PC.Visible = false;
                rbYSS57_C.Visible = false;
                rbESS57_C.Visible = false;
                rbYSS57_R.Visible = false;
                rbYKD2405PC.Visible = false;
                rbSSD2608PC.Visible = false;
                rbYKD2608PC.Visible = false;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// ElementAt assumes Driver.Infos enumerates its keys in the same order as the list bound
        /// in the constructor; a SelectedIndex of -1 would make ElementAt throw.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int typeIndex = comboBox1.SelectedIndex;
            string groupName = Driver.Infos.ElementAt(typeIndex).Key;
            string fullname = Driver.Infos[groupName].Fullname;
            string cnName = Driver.Infos[groupName].CnName;
            string paramPath = Driver.Infos[groupName].ParamPath;
            // Overrides apply only while the bus panel is visible; otherwise the Infos entry's
            // form and file are used and BUS1Type keeps the value read in the constructor. Several
            // models share one form, e.g. SSD2608PC, YSS57-C and ESS57-C all map to
            // WELNORA.Forms.SSD2505PC with SSD2505PC.csv.
            if (panel1.Visible && rbSSD2505PR.Checked)
            {
                fullname = "WELNORA.Forms.BUS1Form2";
                paramPath = "BUS2.csv";
                PublicInfo.BUS1Type = "SSD2505PR";
            }
            else if (panel1.Visible && rbSSD2608PR.Checked)
            {
                fullname = "WELNORA.Forms.BUS1Form2";
                paramPath = "BUS2.csv";
                PublicInfo.BUS1Type = "SSD2608PR";
            }
            else if (panel1.Visible && rbYSS57_R.Checked)
            {
                fullname = "WELNORA.Forms.BUS1Form2";
                paramPath = "BUS2.csv";
                PublicInfo.BUS1Type = "YSS57-R";
            }
            else if (panel1.Visible && rbESS57_R.Checked)
            {
                fullname = "WELNORA.Forms.BUS1Form2";
                paramPath = "BUS2.csv";
                PublicInfo.BUS1Type = "ESS57-R";
            }
            else if (panel1.Visible && rbYKD2608PR.Checked)
            {
                PublicInfo.BUS1Type = "YKD2608PR";
                fullname = "WELNORA.Forms.BUS1Form";
                paramPath = "BUS.csv";
            }
            else if (panel1.Visible && rbYKD2204PR.Checked)
            {
                PublicInfo.BUS1Type = "YKD2204PR";
                fullname = "WELNORA.Forms.BUS1Form";
                paramPath = "BUS.csv";
            }
            else if (panel1.Visible && rbYKD2405PE.Checked)
            {
                PublicInfo.BUS1Type = "YKD2405PE";
                fullname = "WELNORA.Forms.YKD2405PE";
                paramPath = "YKD2405PE.csv";
            }
            else if (panel1.Visible && rbYKD2405PR.Checked)
            {
                PublicInfo.BUS1Type = "YKD2405PR";
                fullname = "WELNORA.Forms.BUS1Form";
                paramPath = "BUS.csv";
            }
            else if (panel1.Visible && rbSSD2505PC.Checked)
            {
                PublicInfo.BUS1Type = "SSD2505PC";
                fullname = "WELNORA.Forms.SSD2505PC";
                paramPath = "SSD2505PC.csv";
            }
            else if (panel1.Visible && rbSSD2608PC.Checked)
            {
                PublicInfo.BUS1Type = "SSD2608PC";
                fullname = "WELNORA.Forms.SSD2505PC";
                paramPath = "SSD2505PC.csv";
            }
            else if (panel1.Visible && rbYKD2608PC.Checked)
            {
                PublicInfo.BUS1Type = "YKD2608PC";
                fullname = "WELNORA.Forms.YKD2405PC";
                paramPath = "YKD2405PC.csv";
            }
            else if (panel1.Visible && rbYKD2405PC.Checked)
            {
                PublicInfo.BUS1Type = "YKD2405PC";
                fullname = "WELNORA.Forms.YKD2405PC";
                paramPath = "YKD2405PC.csv";
            }
            else if (panel1.Visible && rbYSS57_C.Checked)
            {
                PublicInfo.BUS1Type = "YSS57-C";
                fullname = "WELNORA.Forms.SSD2505PC";
                paramPath = "SSD2505PC.csv";
            }
            else if (panel1.Visible && rbESS57_C.Checked)
            {
                PublicInfo.BUS1Type = "ESS57-C";
                fullname = "WELNORA.Forms.SSD2505PC";
                paramPath = "SSD2505PC.csv";
            }
            // FormText and PA_Visible always come from the Infos entry, never from the chosen bus
            // model.
            GlobalHelper.WriteSettings("BUS1Type", PublicInfo.BUS1Type);
            GlobalHelper.WriteSettings("FullName", fullname);
            GlobalHelper.WriteSettings("FormText", cnName);
            GlobalHelper.WriteSettings("TypeIndex", typeIndex.ToString());
            GlobalHelper.WriteSettings("DefaultFile", paramPath);
            GlobalHelper.WriteSettings("PA_Visible", Driver.Infos[groupName].PA_Visible);
            // Assigning DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }

        private void DriverForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        /// <summary>
        /// Virtual so DriverForm_Neutral can relabel controls afterwards. Both language radios
        /// share this handler, so a switch raises it for the unchecked and the checked button; each
        /// run tests current state and writes the same value.
        /// </summary>
        protected virtual void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (rbChinese.Checked)
            {
                GlobalHelper.WriteSettings("Language", "textcn");
            }
            else if (rbEnglish.Checked)
            {
                GlobalHelper.WriteSettings("Language", "texten");
            }
            LanguageHelper.ForeachAllControls(this);
        }

        private void DriverForm_Leave(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// With JumpOver set, the saved selection is confirmed at once; the null arguments are fine
        /// because button1_Click ignores them.
        /// </summary>
        private void DriverForm_Load(object sender, EventArgs e)
        {
            if (PublicInfo.JumpOver) button1_Click(null, null);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Example: an entry containing "总线", or "bus" in any letter case such as "Bus Driver",
            // shows the panel; all others hide it.
            if (comboBox1.Text.Contains("总线") || comboBox1.Text.ToUpper().Contains("BUS"))
            {
                panel1.Visible = true;
            }
            else
            {
                panel1.Visible = false;
            }
        }

        private void rbYKD2608PR_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rbSSD2608PC_CheckedChanged(object sender, EventArgs e)
        {

        }

    }

    /// <summary>
    /// Runs the base constructor first, so the base restores settings and, when it checks a
    /// language radio, already dispatches to the override below.
    /// </summary>
    public class DriverForm_Neutral : DriverForm
    {
        public DriverForm_Neutral()
        {
            // Keeps Name the same as the base designer name.
            this.Name = "DriverForm";
        }

        /// <summary>
        /// Relabels after the base handler so these texts win over whatever LanguageHelper
        /// assigned.
        /// </summary>
        protected override void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            base.radioButton2_CheckedChanged(sender, e);

            rbYKD2204PR.Text = "DM420PR";
            rbYKD2405PR.Text = "DM560PR";
            rbYKD2608PR.Text = "DM860PR";
            rbSSD2505PR.Text = "CL57PR";
            rbSSD2608PR.Text = "CL86PR";
            // Hiding runs on every language change, on top of the base constructor's Custom
            // hiding.
            rbSSD2505PC.Visible = false;
            rbYKD2405PE.Visible = false;
            rbSSD2505PC.Visible = false;
            rbYSS57_C.Visible = false;
        }
        
    }

}
