/*
 * Loads the drive models once from a database table into a shared lookup keyed by full name. The
 * static field Driver creates the only instance. Its private constructor reads the rows in order
 * of their Index column, skips hidden ones, converts the numeric columns and stores one DriverInfo
 * per row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using WELNORA.Common;

namespace WELNORA.Models
{
    public class DriverManage
    {
        public Dictionary<string, DriverInfo> Infos;
        /// <summary>
        /// Built by the type initializer, so an exception in the constructor, such as a non-numeric
        /// column or a repeated Fullname, surfaces as TypeInitializationException on first use.
        /// </summary>
        public static DriverManage Driver = new DriverManage();

        private DriverManage()
        {
            Infos = new Dictionary<string, DriverInfo>();
            DataTable dt = SqliteHelper1.GetTableData("DriverParamTable");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows are looked up by Index values 1 to N, where N is the row count. With three
                // rows indexed 1, 2 and 5, index 3 finds nothing and is skipped, and the row with
                // index 5 is never read.
                string filter = string.Format("Index='{0}'",i+1);
                DataRow row = dt.Select(filter).FirstOrDefault();
                // Only the exact text "false" hides a row, so a value such as "False" is still
                // loaded.
                if (row == null || row["Visible"].ToString() == "false")
                    continue;                
                DriverInfo driver = new DriverInfo()
                {
                    Name = row["Name"].ToString(),  
                    ByName = row["ByName"].ToString(),
                    CnName = row["CnName"].ToString(),
                    Fullname = row["Fullname"].ToString(),
                    SoftwareNo = row["SoftwareNo"].ToString(),                    
                    Type = (DriverType)Convert.ToInt32(row["Type"].ToString()),
                    DriverNo = Convert.ToInt32(row["DriverNo"].ToString()),
                    DriverModel = Convert.ToInt32(row["DriverModel"].ToString()),
                    VersionNo = Convert.ToInt32(row["VersionNo"].ToString()),
                    BusVoltage = Convert.ToInt32(row["BusVoltage"].ToString()),
                    Speed1 = Convert.ToInt32(row["Speed1"].ToString()),
                    Speed2 = Convert.ToInt32(row["Speed2"].ToString()),
                    InputPulse = Convert.ToInt32(row["InputPulse"].ToString()),
                    OutputPulse = Convert.ToInt32(row["OutputPulse"].ToString()),
                    PositionErr = Convert.ToInt32(row["PositionErr"].ToString()),
                    ParamPath = row["ParamPath"].ToString(),
                    PA_Visible = row["PA_Visible"].ToString(),
                    MotorStatus = Convert.ToInt32(row["MotorStatus"].ToString()),

                };
                // Dictionary.Add throws on a repeated key, so Fullname must be unique among
                // visible rows.
                Infos.Add(driver.Fullname, driver);
            }      
        }
    }
}
