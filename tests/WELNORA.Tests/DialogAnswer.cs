// Test helper: answers the modal windows the code under test opens while it is alive. A file
// dialog (Mono's, with its editable file name box) gets FileName typed and its Open/Save button
// pressed; any other modal window (a message box) is closed and counted.
using System;
using System.Linq;
using System.Windows.Forms;

namespace WELNORA.Tests
{
    internal sealed class DialogAnswer : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 200 };

        public int Closed { get; private set; }

        public DialogAnswer(string fileName = null)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    ComboBox name = form.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name != null && fileName != null)
                    {
                        name.Text = fileName;
                        form.AcceptButton.PerformClick();
                    }
                    else
                    {
                        Closed++;
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
