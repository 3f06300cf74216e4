/*
 * Base for status monitors. The constructor builds a read-only five-column grid. StartModule loads
 * the rows from the database and starts one background thread that runs WorkerThread, which a
 * derived class overrides. isExist is the shared stop flag that this thread should poll.
 * CloseModule and Dispose both set it.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Controls;

namespace WELNORA.Module
{
    /// <summary>
    /// 状态监控模块基类: one grid row per RegisterParamTable row of ParamType "状态参数", with the
    /// hidden columns address / uniqueId / length that the worker thread of a derived module reads
    /// and the status column it fills.
    /// </summary>
    public class MonitorModule : ModuleBase, IModule
    {
        /// <summary>
        /// 设置后工作线程退出
        /// </summary>
        protected bool isExist = false;

        protected DataGridViewEx dataGridViewEx1;

        /// <summary>
        /// Set once a thread has been started and cleared by CloseModule. StartModule checks it so
        /// it never starts a second thread.
        /// </summary>
        private Thread worker;

        public MonitorModule()
        {
            dataGridViewEx1 = new DataGridViewEx();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewEx1)).BeginInit();
            SuspendLayout();
            dataGridViewEx1.AllowUserToAddRows = false;
            dataGridViewEx1.AllowUserToDeleteRows = false;
            dataGridViewEx1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewEx1.Dock = DockStyle.Fill;
            dataGridViewEx1.Name = "dataGridViewEx1";
            dataGridViewEx1.ReadOnly = true;
            dataGridViewEx1.RowHeadersVisible = false;
            dataGridViewEx1.Columns.Add("name", "名称");
            dataGridViewEx1.Columns.Add("address", "地址");
            dataGridViewEx1.Columns.Add("uniqueId", "uniqueId");
            dataGridViewEx1.Columns.Add("length", "长度");
            dataGridViewEx1.Columns.Add("status", "状态");
            dataGridViewEx1.Columns["uniqueId"].Visible = false;
            dataGridViewEx1.Columns["length"].Visible = false;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dataGridViewEx1);
            Name = "MonitorModule";
            Size = new System.Drawing.Size(449, 347);
            ((System.ComponentModel.ISupportInitialize)(dataGridViewEx1)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// 轮询线程体，由派生模块实现
        /// </summary>
        protected virtual void WorkerThread()
        {
        }

        /// <summary>
        /// 状态文字表（'|' 分隔），没有时为空串
        /// </summary>
        protected string GetLanguageText(string uniqueId)
        {
            // PublicInfo's null becomes "", so callers can call string methods such as Split
            // without a null check.
            return PublicInfo.GetLanguageText(uniqueId) ?? "";
        }

        /// <summary>
        /// 加载状态行并启动轮询线程
        /// </summary>
        public void StartModule()
        {
            // Clearing first means a repeated StartModule reloads the rows instead of adding them
            // twice.
            dataGridViewEx1.Rows.Clear();
            DataTable dt = SqliteHelper1.GetTableData("RegisterParamTable", GlobalHelper.ReadSettings("DefaultFile"));
            // When no table comes back the grid stays empty, but the thread below is still
            // started.
            if (dt != null)
            {
                foreach (DataRow row in dt.Select("ParamType='状态参数'"))
                {
                    // The values follow the column order name, address, uniqueId, length, status.
                    // BitLength fills the length column, and status starts empty.
                    dataGridViewEx1.Rows.Add(row["ParamName"], row["Address"], row["uniqueId"], row["BitLength"], "");
                }
            }
            // A second StartModule only reloads the rows; the running thread carries on.
            if (worker != null)
                return;
            // Cleared before starting, so a thread started after CloseModule does not see the old
            // stop request and exit at once.
            isExist = false;
            worker = new Thread(WorkerThread) { IsBackground = true };
            worker.Start();
        }

        public void CloseModule()
        {
            // Does not wait for the thread. A derived WorkerThread stops the next time it checks
            // isExist.
            isExist = true;
            worker = null;
        }

        protected override void Dispose(bool disposing)
        {
            // Also set on disposal, so a polling thread stops even when CloseModule was never
            // called.
            isExist = true;
            base.Dispose(disposing);
        }
    }
}
