/*
 * Loads the RegisterParamTable table into a grid when the window opens, from the database file
 * named by the DefaultFile setting, and lets the user edit it in place. Save replaces the stored
 * table with the grid's DataTable. The path is read once, when the form is constructed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WELNORA.Common;

namespace WELNORA.Forms
{
    /// <summary>
    /// Parameter manager (工具 → 参数管理), opened only after PasswordForm returns OK: shows and edits the
    /// parameter definitions of the current drive (RegisterParamTable of the DefaultFile database)
    /// and saves them back.
    /// </summary>
    public class ParamManage : Form
    {
        private const string TableName = "RegisterParamTable";
        private string dbPath = GlobalHelper.ReadSettings("DefaultFile");

        public ParamManage()
        {
            InitializeComponent();
        }

        private void ParamManage_Load(object sender, EventArgs e)
        {
            DataTable table = SqliteHelper1.GetTableData(TableName, dbPath);
            // A failed read disables Save, so the DataSource cast in btnSave_Click only ever runs
            // on a table that was actually loaded.
            if (table == null)
            {
                btnSave.Enabled = false;
                MessageBox.Show("读取参数表失败：" + dbPath);
                return;
            }
            dgvParam.DataSource = table;
        }

        /// <summary>
        /// 以表格内容替换整张参数表
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited; otherwise its new value would not yet be in the
            // DataTable that gets written.
            dgvParam.EndEdit();
            try
            {
                SqliteHelper1.ReplaceTableData(TableName, (DataTable)dgvParam.DataSource, dbPath, true);
                MessageBox.Show("保存成功！");
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存失败：" + ex.Message);
            }
        }

        private void InitializeComponent()
        {
            this.dgvParam = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParam)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvParam
            // 
            this.dgvParam.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvParam.Location = new System.Drawing.Point(0, 0);
            this.dgvParam.Name = "dgvParam";
            this.dgvParam.RowTemplate.Height = 23;
            this.dgvParam.Size = new System.Drawing.Size(800, 464);
            this.dgvParam.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 464);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 36);
            this.panel1.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(716, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ParamManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.dgvParam);
            this.Controls.Add(this.panel1);
            this.Name = "ParamManage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "参数管理";
            this.Load += new System.EventHandler(this.ParamManage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParam)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgvParam;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSave;
    }
}
