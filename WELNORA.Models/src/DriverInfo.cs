/*
 * Data holder for one drive model's description and settings, filled by DriverManage from one
 * table row, where each property is read from the column of the same name.
 */
using System;

namespace WELNORA.Models
{
    public class DriverInfo
    {
        public string	Name		{ get;set;}
        public string	CnName		{ get;set;}
        public string	ByName		{ get;set;}
        public string	Fullname	{ get;set;}
        /// <summary>
        /// Set by casting an integer column to DriverType, so a number with no matching enum member
        /// is still stored as it is.
        /// </summary>
        public DriverType	Type		{ get;set;}
        public int	DriverNo	{ get;set;}
        public int	DriverModel	{ get;set;}
        public int	VersionNo	{ get;set;}
        public int	BusVoltage	{ get;set;}
        public int	Speed1		{ get;set;}
        public int	Speed2		{ get;set;}
        public string ParamPath { get;set;}
        public string PA_Visible { get; set; }
        public int MotorStatus { get; set; }
        public int InputPulse { get; set; }
        public int OutputPulse { get; set; }
        public int PositionErr { get; set; }
        public string SoftwareNo { get; set; }
    }     
}
