/*
 * Builds a panel of nineteen input controls and registers them with the base SetupModule through
 * ControlDict, keyed by the number in each control's field name. The read and write buttons only
 * forward to the base ReadRegister and WriteRegister methods.
 */
using System;
using System.Windows.Forms;

namespace WELNORA.Module
{
    public partial class BasicModule : SetupModule, IModule
    {

        public BasicModule()
        {
            InitializeComponent();

            // This must come after InitializeComponent, because the fields are null until it
            // creates them. Each key matches its field name, so key "5" maps to inputControl5 even
            // though the designer adds that control first in its group box.
            ControlDict.Add("1", inputControl1);
            ControlDict.Add("2", inputControl2);
            ControlDict.Add("3", inputControl3);
            ControlDict.Add("4", inputControl4);
            ControlDict.Add("5", inputControl5);
            ControlDict.Add("6", inputControl6);
            ControlDict.Add("7", inputControl7);
            ControlDict.Add("8", inputControl8);
            ControlDict.Add("9", inputControl9);
            ControlDict.Add("10", inputControl10);
            ControlDict.Add("11", inputControl11);
            ControlDict.Add("12", inputControl12);
            ControlDict.Add("13", inputControl13);
            ControlDict.Add("14", inputControl14);
            ControlDict.Add("15", inputControl15);
            ControlDict.Add("16", inputControl16);
            ControlDict.Add("17", inputControl17);
            ControlDict.Add("18", inputControl18);
            ControlDict.Add("19", inputControl19);
        }

        public void StartModule()
        {
        }

        public void CloseModule()
        {
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            ReadRegister();
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            WriteRegister();
        }
    }
}
