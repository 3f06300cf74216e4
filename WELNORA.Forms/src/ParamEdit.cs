/*
 * Wraps one ParamModule that fills an 800×500 dialog centred on its owner. Each public method
 * passes straight through to that module, so GetParamDatas returns whatever the module holds after
 * the user has edited it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Models;
using WELNORA.Module;

namespace WELNORA.Forms
{
    /// <summary>
    /// 批量参数 dialog of the bus windows (FormBase2.ShowParamEdit): the parameter list module
    /// filling the window, which reads, writes, exports and imports the list it is given.
    /// </summary>
    public class ParamEdit : Form
    {
        private ParamModule paramModule1;

        public ParamEdit()
        {
            InitializeComponent();
        }

        public void SetParamDatas(List<ParamData> list)
        {
            paramModule1.SetParamDatas(list);
        }

        public void SetMediator(AbstractMediator mediator)
        {
            paramModule1.SetMediator(mediator);
        }

        public List<ParamData> GetParamDatas()
        {
            return paramModule1.GetParamDatas();
        }

        /// <summary>
        /// Builds the single docked module; the dialog has no other controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.paramModule1 = new WELNORA.Module.ParamModule();
            this.SuspendLayout();
            // 
            // paramModule1
            // 
            this.paramModule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramModule1.Location = new System.Drawing.Point(0, 0);
            this.paramModule1.Name = "paramModule1";
            this.paramModule1.Size = new System.Drawing.Size(800, 500);
            this.paramModule1.TabIndex = 0;
            // 
            // ParamEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.paramModule1);
            this.Name = "ParamEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量参数";
            this.ResumeLayout(false);

        }
    }
}
