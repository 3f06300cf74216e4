using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using WELNORA.BLL;
using WELNORA.Common;
using System.Data.SqlClient;
using WELNORA.Controls;

namespace WELNORA.Module
{
    public class MonitorModule_PC : MonitorModule
    {
        private System.ComponentModel.IContainer components = null;

        public MonitorModule_PC()
        {
        }

        protected override void WorkerThread()
        {
            while (!isExist)
            {
                // The sleep comes before the checks, so a paused or unconnected panel still waits
                // a full interval between polls.
                Thread.Sleep(PublicInfo.StateInterval);
                if (!PublicInfo.StateRefresh)
                {
                    continue;
                }
                if (Mediator == null)
                {
                    continue;
                }
                for (int i = 0; i < dataGridViewEx1.Rows.Count; i++)
                {
                    // A failing row is passed over, so the rows after it are still refreshed.
                    try
                    {
                        string address = dataGridViewEx1.Rows[i].Cells["address"].Value.ToString();
                        string uniqueID = dataGridViewEx1.Rows[i].Cells["uniqueId"].Value.ToString();
                        string languageText = GetLanguageText(uniqueID);
                        string length = dataGridViewEx1.Rows[i].Cells["length"].Value.ToString();
                        string[] langArray = languageText.Split(new char[1] { '|' });
                        ushort[] words = new ushort[2];
                        ushort numAddress = 0;
                        int nState = 0;
                        // The address cell holds hexadecimal text; the value is cut to 16
                        // bits.
                        numAddress = (ushort)Convert.ToInt32(address, 16);

                        // Two registers are always read, even for 16-bit rows; a nonzero result
                        // leaves the cell unchanged.
                        nState = Mediator.Read(numAddress, ref words, 2);
                        if (nState == 0)
                        {
                            if (languageText == "")
                            {
                                string tempstr = string.Empty;
                                if (length == "32")
                                {
                                    // Two registers form one 32-bit value, words[0] the high word
                                    // and words[1] the low word: 0x0001 and 0x0002 give 65538.
                                    // The sum is computed in int, so a high word at or above
                                    // 0x8000 wraps to a negative value.
                                    int finalval = words[0] * 65536 + words[1];
                                    tempstr = finalval.ToString();
                                }
                                else
                                {
                                    // A 16-bit object arrives in the low word (CANBus splits the
                                    // reply high word first) and is read as signed, so 0xFFFF
                                    // shows as -1.
                                    tempstr = ((short)words[1]).ToString();
                                }
                                Invoke(new Action(() => dataGridViewEx1.Rows[i].Cells["status"].Value = tempstr));
                            }
                            else
                            {
                                // The value (low word) indexes the '|'-separated text list; a
                                // value past its end throws, which passes over this row.
                                string tempstr = langArray[words[1]];
                                Invoke(new Action(() => dataGridViewEx1.Rows[i].Cells["status"].Value = tempstr));
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MonitorModule_PC";
            this.Size = new System.Drawing.Size(449, 347);
            this.ResumeLayout(false);
        }
    }
}
