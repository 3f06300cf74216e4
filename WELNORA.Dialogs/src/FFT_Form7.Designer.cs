namespace WELNORA.Dialogs
{
    partial class FFT_Form7
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chartControl1 = new WELNORA.Controls.ChartControl();
            this.SuspendLayout();
            // 
            // chartControl1
            // 
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl1.LINE_COUNT = 0;
            this.chartControl1.Location = new System.Drawing.Point(0, 0);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.OVERFLOW = 0;
            this.chartControl1.REAL_COUNT = 0;
            this.chartControl1.SHOW_COUNT = 2000;
            this.chartControl1.Size = new System.Drawing.Size(927, 557);
            this.chartControl1.TabIndex = 2;
            // 
            // FFT_Form7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(927, 557);
            this.Controls.Add(this.chartControl1);
            this.Name = "FFT_Form7";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FFT_Form7";
            this.ResumeLayout(false);

        }

        #endregion
        private Controls.ChartControl chartControl1;
        
    }
}
