/*
 * Reads whole SQLite tables into DataTables and writes DataTables back, resolving each database
 * file name against the application base directory. Both public paths get their connection from
 * Open, which returns a connection that is already open and that the caller disposes. Reading logs
 * any exception and returns null instead of throwing. Writing runs every statement in one
 * transaction and lets exceptions propagate, so a failure before Commit leaves the transaction
 * uncommitted.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace WELNORA.Common
{
    /// <summary>
    /// SQLite 数据库访问：程序库为程序目录下的 WELNORA.db，其它库文件也按程序目录下的文件名打开。
    /// </summary>
    public static class SqliteHelper1
    {
        private const string DbFile = "WELNORA.db";

        public static DataTable GetTableData(string tableName)
        {
            // The one-argument overload always reads from the program database file.
            return GetTableData(tableName, DbFile);
        }

        /// <summary>
        /// 读出 dbPath 库中的整张表；库文件不存在或读取失败时返回 null。
        /// </summary>
        public static DataTable GetTableData(string tableName, string dbPath)
        {
            // A relative name resolves under the base directory; Path.Combine returns dbPath
            // unchanged when it is an absolute path. The existence check makes a missing file give
            // null rather than an exception.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dbPath);
            if (!File.Exists(file))
                return null;
            try
            {
                using (SqliteConnection conn = Open(file))
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(string.Format("SELECT * FROM [{0}]", tableName), conn))
                {
                    // The DataTable is named after the table, and the brackets in the SELECT quote
                    // that name.
                    DataTable dt = new DataTable(tableName);
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                Log4netHelper.WriteLog(typeof(SqliteHelper1), ex);
                return null;
            }
        }

        /// <summary>
        /// 把 dt 的每一行按列名写入 dbPath 库（缺省为程序库）的表（INSERT OR REPLACE，键相同的行被替换）；
        /// clear 时先清空该表，即以 dt 的内容替换整张表。已删除的行不写入。
        /// </summary>
        public static void ReplaceTableData(string tableName, DataTable dt, string dbPath = DbFile, bool clear = false)
        {
            // Column order sets the parameter numbering, so column i binds to @p i. For columns Id
            // and Name the text is "INSERT OR REPLACE INTO [T] ([Id],[Name]) VALUES (@p0,@p1)".
            string[] columns = dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            string sql = string.Format("INSERT OR REPLACE INTO [{0}] ([{1}]) VALUES ({2})", tableName,
                string.Join("],[", columns), string.Join(",", columns.Select((c, i) => "@p" + i)));
            using (SqliteConnection conn = Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dbPath)))
            using (SqliteTransaction tran = conn.BeginTransaction())
            {
                // The DELETE runs on the same transaction as the inserts, so clearing and
                // refilling commit together.
                if (clear)
                {
                    using (SqliteCommand cmd = new SqliteCommand(string.Format("DELETE FROM [{0}]", tableName), conn, tran))
                        cmd.ExecuteNonQuery();
                }
                // Deleted rows are filtered out because reading row[i] on a deleted DataRow
                // throws.
                foreach (DataRow row in dt.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted))
                {
                    using (SqliteCommand cmd = new SqliteCommand(sql, conn, tran))
                    {
                        for (int i = 0; i < columns.Length; i++)
                            cmd.Parameters.AddWithValue("@p" + i, row[i]);
                        cmd.ExecuteNonQuery();
                    }
                }
                // Commit is reached only after every row has been written.
                tran.Commit();
            }
        }

        private static SqliteConnection Open(string file)
        {
            // The connection string holds only the data source, and the returned connection is
            // open and owned by the caller.
            SqliteConnection conn = new SqliteConnection("Data Source=" + file);
            conn.Open();
            return conn;
        }
    }
}
