using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WELNORA.Common;

namespace WELNORA.Forms
{
    /// <summary>
    /// Bus drive model choice, shown by Program when JumpOver skips DriverForm's model panel. OK
    /// saves the model the way DriverForm's OK does, so Program opens its window.
    /// </summary>
    public partial class BUS1Select : Form
    {
        /// <summary>
        /// Each model button's BUS1Type, form full name and parameter file, as in
        /// DriverForm.button1_Click.
        /// </summary>
        private readonly Dictionary<RadioButton, string[]> models;

        public BUS1Select()
        {
            InitializeComponent();
            models = new Dictionary<RadioButton, string[]>
            {
                { rbSSD2505PR, new[] { "SSD2505PR", "WELNORA.Forms.BUS1Form2", "BUS2.csv" } },
                { rbSSD2608PR, new[] { "SSD2608PR", "WELNORA.Forms.BUS1Form2", "BUS2.csv" } },
                { rbYSS57_R, new[] { "YSS57-R", "WELNORA.Forms.BUS1Form2", "BUS2.csv" } },
                { rbESS57_R, new[] { "ESS57-R", "WELNORA.Forms.BUS1Form2", "BUS2.csv" } },
                { rbYKD2608PR, new[] { "YKD2608PR", "WELNORA.Forms.BUS1Form", "BUS.csv" } },
                { rbYKD2204PR, new[] { "YKD2204PR", "WELNORA.Forms.BUS1Form", "BUS.csv" } },
                { rbYKD2405PE, new[] { "YKD2405PE", "WELNORA.Forms.YKD2405PE", "YKD2405PE.csv" } },
                { rbYKD2405PR, new[] { "YKD2405PR", "WELNORA.Forms.BUS1Form", "BUS.csv" } },
                { rbSSD2505PC, new[] { "SSD2505PC", "WELNORA.Forms.SSD2505PC", "SSD2505PC.csv" } },
                { rbSSD2608PC, new[] { "SSD2608PC", "WELNORA.Forms.SSD2505PC", "SSD2505PC.csv" } },
                { rbYKD2608PC, new[] { "YKD2608PC", "WELNORA.Forms.YKD2405PC", "YKD2405PC.csv" } },
                { rbYKD2405PC, new[] { "YKD2405PC", "WELNORA.Forms.YKD2405PC", "YKD2405PC.csv" } },
                { rbYSS57_C, new[] { "YSS57-C", "WELNORA.Forms.SSD2505PC", "SSD2505PC.csv" } },
                { rbESS57_C, new[] { "ESS57-C", "WELNORA.Forms.SSD2505PC", "SSD2505PC.csv" } },
            };

            // An unknown or empty BUS1Type keeps the designer default (YKD2405PR).
            PublicInfo.BUS1Type = GlobalHelper.ReadSettings("BUS1Type");
            foreach (var model in models)
            {
                if (model.Value[0] == PublicInfo.BUS1Type)
                    model.Key.Checked = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string[] model = models.First(m => m.Key.Checked).Value;
            PublicInfo.BUS1Type = model[0];
            GlobalHelper.WriteSettings("BUS1Type", model[0]);
            GlobalHelper.WriteSettings("FullName", model[1]);
            GlobalHelper.WriteSettings("DefaultFile", model[2]);
            this.DialogResult = DialogResult.OK;
        }
    }
}
