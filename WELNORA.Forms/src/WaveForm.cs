/*
 * Loads one or more picked CSV files and draws every column of every file as a curve on one chart.
 * btnOpen_Click fills two lists in step: the curve descriptions (name and colour) and the sample
 * arrays, at matching indexes. It then cuts every curve to the length of the shortest one. Finally
 * it turns the columns into one row per sample for the chart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Models;

namespace WELNORA.Forms
{
    /// <summary>
    /// Waveform compare tool (工具 → 波形比较): overlays the curves of scope CSV files, as the scope's
    /// 导出数据 writes them (ChartControl.GetDataTable: one column per curve named after it, one row
    /// per sample), on one chart.
    /// </summary>
    public class WaveForm : Form
    {
        public WaveForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 每个文件的每一列为一条曲线（名为“文件名:列名”），共用一根 Y 轴，颜色依次取示波器通道颜色；
        /// 文件长短不一时只比较共有的采样
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            List<WaveInfo> waves = new List<WaveInfo>();
            List<double[]> curves = new List<double[]>();
            try
            {
                foreach (string fileName in openFileDialog1.FileNames)
                {
                    DataTable table = FileHelper.ReadCSV(fileName);
                    foreach (DataColumn column in table.Columns)
                    {
                        curves.Add(table.Rows.Cast<DataRow>().Select(row => Convert.ToDouble(row[column])).ToArray());
                        // waves.Count is read before the Add, so the first curve takes
                        // Channel1Color and the seventh wraps back: index 6 gives 6 % 6 + 1 = 1.
                        waves.Add(new WaveInfo(Path.GetFileNameWithoutExtension(fileName) + ":" + column.ColumnName,
                            Color.FromName(GlobalHelper.ReadSettings("Channel" + (waves.Count % 6 + 1) + "Color"))));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取波形文件失败：" + ex.Message);
                return;
            }
            // Happens when no file picked had a column. It also keeps curves.Min from running on
            // an empty list, which throws.
            if (waves.Count == 0)
                return;
            // For example, files of 1000 and 800 rows give count 800, and the last 200 samples of
            // the longer file are dropped.
            int count = curves.Min(m => m.Length);
            chartControl1.RealTimeInit(waves, "波形比较", "{0}", count);
            // Row j holds sample j of each curve, in the same order as waves. With two curves a
            // and b, row 0 is {a[0], b[0]}.
            chartControl1.RealTimeWave(Enumerable.Range(0, count).Select(j => curves.Select(m => m[j]).ToArray()).ToList());
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOpen = new System.Windows.Forms.Button();
            this.chartControl1 = new WELNORA.Controls.ChartControl();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOpen);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 36);
            this.panel1.TabIndex = 0;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(6, 6);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 25);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.Text = "打开文件";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // chartControl1
            // 
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl1.Location = new System.Drawing.Point(0, 36);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.Size = new System.Drawing.Size(800, 464);
            this.chartControl1.TabIndex = 1;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "CSV文件|*.csv";
            this.openFileDialog1.Multiselect = true;
            // 
            // WaveForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.chartControl1);
            this.Controls.Add(this.panel1);
            this.Name = "WaveForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "波形比较";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOpen;
        private WELNORA.Controls.ChartControl chartControl1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
