/*
 * Drives a SerialModule hosted on a shown form through its connect button and checks what it
 * raises and stores. Typing a port and baud and clicking once should raise CONNECT and copy both
 * values into PublicInfo and the settings. After a successful link state is fed through
 * ConnectState, the same button should raise CLOSE.
 */
using System;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Module;
using Xunit;

namespace WELNORA.Tests
{
    public class SerialModuleTests
    {
        [Fact]
        public void ConnectHandsTheTypedPortToTheHostAndCloseFollowsTheLinkState()
        {
            var module = new SerialModule { Dock = DockStyle.Fill };
            var form = new Form();
            form.Controls.Add(module);
            form.Show();
            Application.DoEvents();
            SerialEventArgs raised = null;
            // Each callback overwrites raised, so the asserts see only the latest event.
            module.Callback += (s, e) => raised = e as SerialEventArgs;
            Button button = (Button)module.Controls.Find("btnConnect", true)[0];

            module.Controls.Find("cmbPort", true)[0].Text = "/tmp/welnora-port";
            module.Controls.Find("cmbBaud", true)[0].Text = "19200";
            button.PerformClick();

            Assert.Equal(OperateType.CONNECT, raised.OperateType);
            Assert.Equal("/tmp/welnora-port", PublicInfo.PortName);
            Assert.Equal(19200, PublicInfo.BaudRate);
            Assert.Equal("/tmp/welnora-port", GlobalHelper.ReadSettings("PortName"));

            // The link reports success: the button now closes the port.
            module.ConnectState(new MediatorEventArgs("通讯成功", true, 1));
            button.PerformClick();
            Assert.Equal(OperateType.CLOSE, raised.OperateType);
            Assert.Equal(ModuleState.Open, module.State);
            form.Close();
        }
    }
}
