/*
 * Shows a torque-mode module that stays disabled until a mediator is handed over while the serial
 * link is up.
 */
using System;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Module;

namespace WELNORA.Forms
{
    public partial class TorqueForm_MS2 : Form
    {
        public TorqueForm_MS2()
        {
            InitializeComponent();

            torqueModule_MS21.Enabled = false;
        }

        private void TorqueForm_MS2_Load(object sender, EventArgs e)
        {

        }

        public void SetMediator(AbstractMediator mediator)
        {
            // With the serial link down the module stays disabled and no mediator is attached.
            if (!Common.PublicInfo.SerialState)
                return;
            torqueModule_MS21.Enabled = true;
            torqueModule_MS21.SetMediator(mediator);
        }
    }
}
