/*
 * Maps a list to a DataTable and back by reflection, pairing each public instance property with a
 * column of the same name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace WELNORA.Common
{
    /// <summary>
    /// List&lt;T&gt; 与 DataTable 互转：每个公共属性一列，列名即属性名。
    /// </summary>
    public static class DataTableExtensions
    {
        public static DataTable ToDataTable<T>(this IList<T> list)
        {
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            DataTable dt = new DataTable(typeof(T).Name);
            // Nullable types are unwrapped because DataTable columns can't be Nullable<T>. A null
            // property value becomes DBNull.Value, and row values follow the same property order
            // as the columns.
            foreach (PropertyInfo p in props)
                dt.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            foreach (T item in list)
                dt.Rows.Add(props.Select(p => p.GetValue(item, null) ?? DBNull.Value).ToArray());
            return dt;
        }

        /// <summary>
        /// 按列名给同名可写属性赋值，文本按属性类型转换（如 "True"、"123"）。
        /// </summary>
        public static IList<T> ConvertTo<T>(this DataTable table) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                foreach (DataColumn c in table.Columns)
                {
                    PropertyInfo p = typeof(T).GetProperty(c.ColumnName);
                    // Columns with no matching property, read-only properties and DBNull cells are
                    // skipped, leaving the property at its default.
                    if (p == null || !p.CanWrite || row[c] == DBNull.Value)
                        continue;
                    // ChangeType can't target Nullable<T>, so a column feeding an int? property is
                    // converted to int first.
                    Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    p.SetValue(item, Convert.ChangeType(row[c], type), null);
                }
                list.Add(item);
            }
            return list;
        }
    }
}
