/*
 * Translates the visible text of a WinForms form and everything nested in it using rows of the
 * SQLite table "LanguageTable". Each row is keyed by a dotted path such as
 * "MainForm.panel1.btnOk". ForeachAllControls loads the table and the column selected by the
 * "Language" setting, titles the form, then hands its controls to GetSetSubControls. That method
 * recurses through containers and dispatches combo boxes, menus, status strips, grids and group
 * controls to their own helpers. When UpdateEnable is true, every helper also passes the current
 * text to UpdateDataTable, which buffers rows for keys the table lacks in the static dataTable.
 * ForeachAllControls writes that buffer back once the walk has finished.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using WELNORA.Common;
using WELNORA.Models;
using WELNORA.BLL.Devices;
using WELNORA.Controls;
using WELNORA.Module;
using WELNORA.Dialogs;
using WELNORA.Forms;
using WELNORA.Models.CommModels;
using static WELNORA.Models.DriverManage;
using WELNORA.BLL.Devices.Commmunication;

namespace WELNORA.Forms
{
    /// <summary>
    /// Plain holder that pairs an Action with a message string. It has no behaviour of its own.
    /// </summary>
    public class ActionMessage
    {
        private Action action;
        private string message;

        public Action Action
        {
            get { return action; }
            set { action = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }
    /// <summary>
    /// All state is static and shared by every form processed. ForeachAllControls must run first,
    /// because the helpers read PublicInfo.LanguageTable and PublicInfo.LanguageText, which it
    /// loads.
    /// </summary>
    public class LanguageHelper
    {
        /// <summary>
        /// Written into the "form" column of each row that UpdateDataTable creates.
        /// </summary>
        static string formname = "";
        static string tablename = "LanguageTable";


        /// <summary>
        /// Gates UpdateDataTable and the final write-back. While it is false, forms are only
        /// translated and the table is never changed.
        /// </summary>
        static bool UpdateEnable = false;
        /// <summary>
        /// Buffer of new rows. It has the schema of LanguageTable but holds only the rows added
        /// during the current form's walk.
        /// </summary>
        static DataTable dataTable = new DataTable();


        /// <summary>
        /// Entry point for one form. Reloading the table on every call means edits to the settings
        /// or the database apply the next time a form is processed.
        /// </summary>
        public static void ForeachAllControls(Form form)
        {
            PublicInfo.LanguageText = GlobalHelper.ReadSettings("Language");
            PublicInfo.LanguageTable = SqliteHelper1.GetTableData(tablename);
            // Cleared straight after loading so that only the columns are kept; this lets NewRow
            // produce rows shaped like LanguageTable.
            dataTable = SqliteHelper1.GetTableData(tablename);
            dataTable.Clear();
            string rowFilte = string.Format("name='{0}'", form.Name);
            DataRow dataRow = PublicInfo.LanguageTable.Select(rowFilte).FirstOrDefault();
            // A form with no row of its own is left entirely untranslated, and none of its
            // controls are visited.
            if (dataRow == null) return;

            // A non-null Tag is used as a key into Driver.Infos, and that entry's SoftwareNo is
            // appended to the translated title.
            if (form.Tag != null)
                form.Text = dataRow[PublicInfo.LanguageText].ToString() +
                            Driver.Infos[form.Tag.ToString()].SoftwareNo;
            else
                form.Text = dataRow[PublicInfo.LanguageText].ToString();
            // The form's Name is the first segment of every key built below it.
            GetSetSubControls(form.Controls, form.Name);
            if (UpdateEnable)
            {
                // Runs after the whole tree has been walked, so every row buffered during this
                // pass is written in a single call.
                SqliteHelper1.ReplaceTableData("LanguageTable", dataTable);
            }
        }

        /// <summary>
        /// Adds a row only when the key is missing from PublicInfo.LanguageTable. Because dataTable
        /// itself is not checked, two controls that build the same path in one pass both add a row.
        /// Empty text is never recorded.
        /// </summary>
        private static void UpdateDataTable(string name, string text, Type type)
        {
            if (!UpdateEnable || text == "") return;
            string rowFilte = string.Format("name='{0}'", name);
            DataRow dataRow = PublicInfo.LanguageTable.Select(rowFilte).FirstOrDefault();
            if (dataRow == null)
            {
                dataRow = dataTable.NewRow();
                dataRow["name"] = name;
                // The control's current text is stored under "textcn" and "texten" is left empty.
                // Type holds the full type name, such as "System.Windows.Forms.Button".
                dataRow["textcn"] = text;
                dataRow["texten"] = "";
                dataRow["form"] = formname;
                dataRow["type"] = type.ToString();
                dataTable.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Keys grow by one segment per level. For example, button btnOk inside panel1 on MainForm
        /// becomes "MainForm.panel1.btnOk".
        /// </summary>
        private static void GetSetSubControls(Control.ControlCollection controls, string name)
        {
            try
            {
                foreach (Control control in controls)
                {
                    string _name = name + "." + control.Name;
                    // The comparison is on the exact type, so only a plain ComboBox skips this
                    // step. Its key is used instead for the joined item list in
                    // GetSetComboBoxItems.
                    if (control.Text != "" && control.GetType() != typeof(ComboBox))
                    {
                        UpdateDataTable(_name, control.Text, control.GetType());
                        string rowFilte = string.Format("name='{0}'", _name);
                        DataRow dataRow =PublicInfo.LanguageTable.Select(rowFilte).FirstOrDefault();
                        if (dataRow == null)
                        {
                            continue;
                        }
                        string text = dataRow[PublicInfo.LanguageText].ToString();
                        // An empty translation keeps the control's existing text rather than
                        // blanking it.
                        if (text == "")continue;
                        control.Text = dataRow[PublicInfo.LanguageText].ToString();
                    }
                    #region
                    // Most branches compare the exact type, so subclasses of Panel, GroupBox and
                    // the like are not recursed into. The BaseType branches match only direct
                    // subclasses of ModuleBase, DemoModule_MS2, GroupBase, RegisterModule or
                    // ControlBase. Recursion still happens after a text lookup fails, because the
                    // continue statements above sit only inside that lookup.
                    if (control.GetType() == typeof(Panel))
                    {
                        GetSetSubControls(control.Controls, _name);
                    }
                    else if (control.GetType() == typeof(GroupBox))
                    {
                        GetSetSubControls(control.Controls, _name);
                    }
                    else if (control.GetType() == typeof(TabControl))
                    {
                        GetSetSubControls(control.Controls, _name);
                    }
                    else if (control.GetType() == typeof(TabPage))
                    {
                        GetSetSubControls(control.Controls, _name);
                    }
                    else if (control.GetType() == typeof(TableLayoutPanel))
                    {
                        GetSetSubControls(control.Controls, _name);
                    }
                    else if (control.GetType() == typeof(DataGridView))
                    {
                        // A plain DataGridView gets row keys based on the row index, while
                        // DataGridViewEx gets keys based on its Address and StartBit cells.
                        GetSetHeaderCell1((DataGridView) control, _name);
                    }
                    else if (control.GetType() == typeof(DataGridViewEx))
                    {
                        GetSetHeaderCell((DataGridView) control, _name);
                    }
                    else if (control.GetType().BaseType == typeof (ModuleBase))
                    {
                        GetSetSubControls(control.Controls, _name);
                    }
                    else if (control.GetType().BaseType == typeof(DemoModule_MS2))
                    {
                        GetSetSubControls(control.Controls, _name);
                    }
                    else if (control.GetType().BaseType == typeof(GroupBase))
                    {
                        GetSetGroupBaseControls((GroupBase)control, _name);
                    }
                    else if (control.GetType().BaseType == typeof(RegisterModule))
                    {

                        GetSetSubControls(control.Controls, _name);
                    }
                    else if (control.GetType().BaseType == typeof(ControlBase))
                    {
                        GetSetSubControls(control.Controls, _name);
                    }
                    else if (control.GetType() == typeof(ComboBox))
                    {
                        GetSetComboBoxItems((ComboBox)control, _name);
                    }
                    else if (control.GetType() == typeof(ComboBoxEx))
                    {
                        GetSetComboBoxExItems((ComboBoxEx)control, _name);
                    }
                    else if (control.GetType() == typeof(MenuStrip))
                    {
                         GetSetSubMenuStripItem((MenuStrip)control, _name);
                    }
                    else if (control.GetType() == typeof(StatusStrip))
                    {
                        GetSetSubToolStripItem(((StatusStrip)control).Items, _name);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining siblings at this level only. A failure inside a
                // nested call is caught there, so the caller's loop carries on.
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// 设置GroupBase数据
        /// </summary>
        /// <param name="groupBase"></param>
        /// <param name="name"></param>
        private static void GetSetGroupBaseControls(GroupBase groupBase, string name)
        {
            // Only a StateGroup2 is handled; other GroupBase types are not translated. Its
            // FlowLayout children are walked under the group's own key, because name already
            // includes the group's segment.
            if (groupBase as StateGroup2 != null)
            {
                GetSetSubControls(((StateGroup2)groupBase).FlowLayout.Controls, name);
            }
        }
        /// <summary>
        /// 设置ComboBoxItems
        /// </summary>
        /// <param name="control"></param>
        /// <param name="name"></param>
        private static void GetSetComboBoxItems(ComboBox control, string name)
        {
            // Items are stored as one string joined by "|". For example, items Low and High
            // produce "Low|High", and that string is the value that is looked up and split again.
            string[] comboboxItems = new string[control.Items.Count];
            for (int i = 0; i < control.Items.Count; i++)
            {
                comboboxItems[i] = control.Items[i].ToString();
            }
            UpdateDataTable(name, string.Join("|", comboboxItems), control.GetType());
            string rowFilte = string.Format("name='{0}'", name);
            DataRow dataRow = PublicInfo.LanguageTable.Select(rowFilte).FirstOrDefault();
            if (dataRow == null) return;
            string text = dataRow[PublicInfo.LanguageText].ToString();
            if (text == "") return;
            // An empty translation returns before this point, so the items are replaced only when
            // a non-empty translated list exists.
            string[] array = text.Split('|');
            // Replacing DataSource resets the selection; the translated list keeps the item order
            // and count, so the selected index is set back after translation.
            int index = control.SelectedIndex;
            control.DataSource = array;
            control.SelectedIndex = index;
        }

        /// <summary>
        /// 设置ComboBoxExItems
        /// </summary>
        /// <param name="control"></param>
        /// <param name="name"></param>
        private static void GetSetComboBoxExItems(ComboBoxEx control, string name)
        {
            string[] comboboxItems = new string[control.Items.Count];
            for (int i = 0; i < control.Items.Count; i++)
            {
                comboboxItems[i] = control.Items[i].ToString();
            }
            UpdateDataTable(name, string.Join("|", comboboxItems), control.GetType());
            string rowFilte = string.Format("name='{0}'", name);
            DataRow dataRow = PublicInfo.LanguageTable.Select(rowFilte).FirstOrDefault();
            if (dataRow == null) return;
            string text = dataRow[PublicInfo.LanguageText].ToString();
            if (text == "") return;
            string[] array = text.Split('|');
            // DataSource is assigned while the control's Modified flag is true, and the flag is
            // cleared straight afterwards. Unlike the plain ComboBox path, the selected index is
            // not restored here.
            control.Modified = true;
            control.DataSource = array;
            control.Modified = false;
        }
        /// <summary>
        /// 设置MenuStrip数据
        /// </summary>
        /// <param name="menuItem"></param>
        /// <param name="name"></param>
        private static void GetSetSubMenuStripItem(MenuStrip menuItem, string name)
        {
            // Top-level items with empty text are skipped. When a top-level key is missing, that
            // item's whole sub-tree is left as it is.
            foreach (object item in menuItem.Items)
            {
                ToolStripMenuItem toolStripMenuItem = item as ToolStripMenuItem;
                if (toolStripMenuItem.Text == "")continue;
                string _name = name + "." + toolStripMenuItem.Name;
                UpdateDataTable(_name, toolStripMenuItem.Text, toolStripMenuItem.GetType());
                string rowFilte = string.Format("name='{0}'", _name);
                DataRow dataRow = PublicInfo.LanguageTable.Select(rowFilte).FirstOrDefault();
                if (dataRow == null)
                {
                    continue;
                }
                // Only three menu levels are walked. Sub-items are translated only when their
                // parent's key exists; separators in a drop-down are passed over.
                toolStripMenuItem.Text = dataRow[PublicInfo.LanguageText].ToString();
                foreach (ToolStripMenuItem item1 in toolStripMenuItem.DropDownItems.OfType<ToolStripMenuItem>())
                {
                    // For example, item openItem under fileItem in MainForm.menuStrip1 gets the
                    // key "MainForm.menuStrip1.fileItem.openItem". At these two deeper levels
                    // there is no empty-text check, so a row whose translation is empty sets the
                    // item's text to empty.
                    string _name1 = _name + "." + item1.Name;
                    UpdateDataTable(_name1, item1.Text, item1.GetType());
                    string rowFilte1 = string.Format("name='{0}'", _name1);
                    DataRow dataRow1 = PublicInfo.LanguageTable.Select(rowFilte1).FirstOrDefault(); 
                    if (dataRow1 == null) continue;
                    item1.Text = dataRow1[PublicInfo.LanguageText].ToString();
                    foreach (ToolStripMenuItem item2 in item1.DropDownItems.OfType<ToolStripMenuItem>())
                    {
                        string _name2 = _name1 + "." + item2.Name;
                        UpdateDataTable(_name2, item2.Text, item2.GetType());
                        string rowFilte2 = string.Format("name='{0}'", _name2);
                        DataRow dataRow2 = PublicInfo.LanguageTable.Select(rowFilte2).FirstOrDefault();
                        if (dataRow2 == null) continue;
                        item2.Text = dataRow2[PublicInfo.LanguageText].ToString();
                    }
                }
            }
        }
        /// <summary>
        /// 设置SubToolStripItem数据
        /// </summary>
        /// <param name="Items"></param>
        /// <param name="name"></param>
        private static void GetSetSubToolStripItem(ToolStripItemCollection Items, string name)
        {
            // Only the strip's direct items are translated; drop-downs under a status item are not
            // walked.
            foreach (object item in Items)
            {
                ToolStripItem toolStripMenuItem = item as ToolStripItem;
                if (toolStripMenuItem.Text == "")continue;
                string _name = name + "." + toolStripMenuItem.Name;
                UpdateDataTable(_name, toolStripMenuItem.Text, toolStripMenuItem.GetType());
                string rowFilte = string.Format("name='{0}'", _name);
               DataRow dataRow =PublicInfo.LanguageTable.Select(rowFilte).FirstOrDefault();
                if (dataRow == null){
                    continue;
                }
                toolStripMenuItem.Text = dataRow[PublicInfo.LanguageText].ToString();
            }
        }
        /// <summary>
        /// CVS格式的设置
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="name"></param>
        private static void GetSetHeaderCell(DataGridView dataGridView, string name)
        { 
            // The column's Name is used both for the key and as the recorded source text, not its
            // HeaderText. Only HeaderText is changed.
            foreach (DataGridViewColumn cell in dataGridView.Columns)
            {
                if (cell.Name == "") continue;
                string _name = name + "." + cell.Name;
                UpdateDataTable(_name, cell.Name, cell.GetType());
                string rowFilte = string.Format("name='{0}'", _name);
                DataRow dataRow =PublicInfo.LanguageTable.Select(rowFilte).FirstOrDefault();
                if (dataRow == null){
                    continue;
                }
                cell.HeaderText = dataRow[PublicInfo.LanguageText].ToString();
            }
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Rows whose cell 0 is empty or null (the new-row placeholder) are passed over.
                if (Convert.ToString(row.Cells[0].Value) == "") continue;
                string name1=string.Empty;
                // When Address has a value, the key is built from Address and StartBit. For
                // example, grid key "MainForm.grid1" with Address 100 and StartBit 3 gives
                // "MainForm.grid1.100.3". Otherwise the key comes from the Tag of the first cell.
                if (row.Cells["Address"].Value != null)
                    name1 = name + "." + row.Cells["Address"].Value.ToString() + "."+ row.Cells["StartBit"].Value.ToString();
                else
                    name1 = name + "." + row.Cells[0].Tag.ToString();
                // The recorded source text comes from cell 0, but the translation is written to
                // the "ParamName" cell.
                UpdateDataTable(name1, row.Cells[0].Value.ToString(), row.GetType());
                string rowFilte = string.Format("name='{0}'", name1);
                DataRow dataRow = PublicInfo.LanguageTable.Select(rowFilte).FirstOrDefault();
                if (dataRow == null){
                    continue;
                }
                row.Cells["ParamName"].Value = dataRow[PublicInfo.LanguageText].ToString();
                object op = row.Cells["Option"].Value;
                // The option text is looked up only after the parameter name has a row; rows with
                // an empty option stop here.
                if (op == null || op.ToString() == "") continue;
                // Option keys add an "Options" segment between the grid key and the
                // Address/StartBit pair, for example "MainForm.grid1.Options.100.3". This keeps
                // them apart from the parameter-name keys.
                string name2 = name + ".Options." + row.Cells["Address"].Value.ToString() + "." + row.Cells["StartBit"].Value.ToString();
                UpdateDataTable(name2, row.Cells["Option"].Value.ToString(), row.GetType());
                string rowFilte1 = string.Format("name='{0}'", name2);
                DataRow dataRow1 = PublicInfo.LanguageTable.Select(rowFilte1).FirstOrDefault();
                if (dataRow1 == null)
                {
                    continue;
                }
                // The whole option cell is replaced by the translated string as stored; its
                // content is not split here.
                row.Cells["Option"].Value = dataRow1[PublicInfo.LanguageText].ToString();
            }
        }
        /// <summary>
        /// 采集CVS中表头的数据
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="name"></param>
        private static void GetSetHeaderCell1(DataGridView dataGridView, string name)
        {
            // Column handling is the same as in GetSetHeaderCell. The difference lies in the row
            // keys and in the translation going back into cell 0.
            foreach (DataGridViewColumn cell in dataGridView.Columns)
            {
                if (cell.Name == "") continue;
                string _name = name + "." + cell.Name;
                UpdateDataTable(_name, cell.Name, cell.GetType());
                string rowFilte = string.Format("name='{0}'", _name);
                DataRow dataRow = PublicInfo.LanguageTable.Select(rowFilte).FirstOrDefault();
                if (dataRow == null)
                {
                    continue;
                }
                cell.HeaderText = dataRow[PublicInfo.LanguageText].ToString();
            }
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Keys use the row index, e.g. "grid.3" for the fourth row. Rows whose cell 0 is
                // empty or null (the new-row placeholder) are passed over.
                if (Convert.ToString(row.Cells[0].Value) == "")continue;
                string _name = name + "." + row.Index;
                UpdateDataTable(_name, row.Cells[0].Value.ToString(), row.GetType());
                string rowFilte = string.Format("name='{0}'", _name);
                DataRow dataRow = PublicInfo.LanguageTable.Select(rowFilte).FirstOrDefault();
                if (dataRow == null)
                {
                    continue;
                }
                // The translation overwrites the same cell its source text was read from.
                row.Cells[0].Value = dataRow[PublicInfo.LanguageText].ToString();

            }
        }
    }
}
