/*
 * Builds, once, a fixed table of settings records, one per entry, keyed by each record's FullName
 * string. The private constructor fills Infos with ten ScopeInfo records, and the static Scope
 * field holds the only instance, so callers reach the table through ScopeManage.Scope.Infos. Each
 * record pairs six numbered settings (two channels, interval, log flag, sample number, sample
 * type) with a request count, a request address, a SampleStop value and a list of item labels. The
 * constructor only stores values; what each number means is left to the code that reads ScopeInfo.
 */
using System.Collections.Generic;

namespace WELNORA.Models
{
    public class ScopeManage
    {
        /// <summary>
        /// Public and mutable: any caller can add, replace or remove entries after construction.
        /// Keys use the default string comparer, so a lookup must match FullName exactly, including
        /// case.
        /// </summary>
        public Dictionary<string, ScopeInfo> Infos = null;
        /// <summary>
        /// Created when the type is first initialized; because the constructor is private, this is
        /// the only way to obtain an instance.
        /// </summary>
        public static ScopeManage Scope = new ScopeManage();
        private ScopeManage()
        {
            // The dictionary must exist before the Add calls at the end, which fill it.
            Infos = new Dictionary<string, ScopeInfo>();
            // Its six numbered settings run consecutively from 80 to 85. Its 13 labels add two
            // entries after the 11 that most other records share.
            ScopeInfo info1 = new ScopeInfo()
            {
                Name = "闭环步进驱动器",
                FullName = "WELNORA.Forms.SSD1Form",
                ChannelNo1 = 80,
                ChannelNo2 = 81,
                SampleInterval = 82,
                DataLogFlag = 83,
                SampleNumber = 84,
                SampleType = 85,
                RequestNum = 2000,
                RequestAddr = 200,
                SampleStop = -1,
                Items = new List<string>() { 
                    "位置误差", 
                    "速度给定", 
                    "速度反馈",
                    "电流A参考", 
                    "电流A反馈", 
                    "电流B参考", 
                    "电流B反馈", 
                    "Id给定", 
                    "Id反馈", 
                    "Iq给定", 
                    "Iq反馈",

                    "位置给定", 
                    "位置反馈",
                }
            };

            // Uses the numbers 105 to 110, the same set as the fourth, fifth and seventh records,
            // but it is keyed separately by its own FullName.
            ScopeInfo info2 = new ScopeInfo()
            {
                Name = "混合伺服驱动器",
                FullName = "WELNORA.Forms.MSS3Form2",
                ChannelNo1 = 105,
                ChannelNo2 = 106,
                SampleInterval = 107,
                DataLogFlag = 108,
                SampleNumber = 109,
                SampleType = 110,
                RequestNum = 2000,
                RequestAddr = 200,
                SampleStop = -1,
                Items = new List<string>() { 
                    "位置误差", 
                    "速度给定", 
                    "速度反馈",
                    "电流A参考", 
                    "电流A反馈", 
                    "电流B参考", 
                    "电流B反馈", 
                    "Id给定", 
                    "Id反馈", 
                    "Iq给定", 
                    "Iq反馈" 
                }
            };

              // Its six settings run consecutively from 76 to 81. It is the last record added to
              // the dictionary, even though it is the third one built.
              ScopeInfo info3 = new ScopeInfo()
            {
                Name = "混合伺服驱动器(MS2)",
                FullName = "WELNORA.Forms.MS2xxForm",
                ChannelNo1 = 76,
                ChannelNo2 = 77,
                SampleInterval = 78,
                DataLogFlag = 79,
                SampleNumber = 80,
                SampleType = 81,
                RequestNum = 2000,
                RequestAddr = 200,
                SampleStop = -1,
                Items = new List<string>() { 
                    "位置误差", 
                    "速度给定",
                    "速度反馈", 
                    "电流A参考", 
                    "电流A反馈", 
                    "电流B参考", 
                    "电流B反馈", 
                    "Id给定", 
                    "Id反馈", 
                    "Iq给定", 
                    "Iq反馈" 
                }
            };

            // Same numbers as the second record, but its 11 labels are a different list from the
            // shared one.
            ScopeInfo info4 = new ScopeInfo()
            {
                Name = "MS-M3力矩模式",
                FullName = "WELNORA.Forms.MSM3Form",
                ChannelNo1 = 105,
                ChannelNo2 = 106,
                SampleInterval = 107,
                DataLogFlag = 108,
                SampleNumber = 109,
                SampleType = 110,
                RequestNum = 2000,
                RequestAddr = 200,
                SampleStop = -1,
                Items = new List<string>() { 
                    "Iq_pi.Ref",
                    "Iq_pi.Fdb",
                    "Id_pi.Ref",
                    "Id_pi.Fdb",
                    "Speed_Ref",
                    "Speed_Fdb",
                    "TQ_IActual",
                    "r1",
                    "r2",
                    "r3",
                    "r4",
                }
            };

            // Differs from the second record only in RequestNum, 500 instead of 2000, and in its
            // labels, where r1 to r4 replace the last four shared ones.
            ScopeInfo info5 = new ScopeInfo()
            {
                Name = "ESS42力矩模式",
                FullName = "WELNORA.Forms.ESS42Form",
                ChannelNo1 = 105,
                ChannelNo2 = 106,
                SampleInterval = 107,
                DataLogFlag = 108,
                SampleNumber = 109,
                SampleType = 110,
                RequestNum = 500,
                RequestAddr = 200,
                SampleStop = -1,
                Items = new List<string>() { 
                    "位置误差", 
                    "速度给定", 
                    "速度反馈",
                    "电流A参考", 
                    "电流A反馈", 
                    "电流B参考", 
                    "电流B反馈",
                    "r1",
                    "r2",
                    "r3",
                    "r4"
                }
            };

             // Every field departs from the common pattern: settings 118 to 123, RequestAddr 210
             // instead of 200, RequestNum 95, and SampleStop 117, one below ChannelNo1.
             ScopeInfo info6 = new ScopeInfo()
            {
                Name = "数字型驱动器",
                FullName = "WELNORA.Forms.YKDForm",
                ChannelNo1 = 118,
                ChannelNo2 = 119,
                SampleInterval = 120,
                DataLogFlag = 121,
                SampleNumber = 122,
                SampleType = 123,
                RequestNum = 95,
                RequestAddr = 210,
                SampleStop = 117,
                Items = new List<string>() { 
                    "位置误差", 
                    "速度给定", 
                    "速度反馈",
                    "电流A参考", 
                    "电流A反馈", 
                    "电流B参考", 
                    "电流B反馈", 
                    "Id给定", 
                    "Id反馈", 
                    "Iq给定", 
                    "Iq反馈"
                }
            };

            // Shares its Name with the ninth record, so Name does not identify an entry; only
            // FullName does. Its SampleStop of 111 follows directly after SampleType 110, and it
            // has two labels.
            ScopeInfo info7 = new ScopeInfo()
            {
                Name = "测试软件",
                FullName = "WELNORA.Forms.TESTForm1",
                ChannelNo1 = 105,
                ChannelNo2 = 106,
                SampleInterval = 107,
                DataLogFlag = 108,
                SampleNumber = 109,
                SampleType = 110,
                RequestNum = 2000,
                RequestAddr = 200,
                SampleStop = 111,
                Items = new List<string>() { 
                    "脉冲",
                    "速度"
                }
            };

            // Has the same six numbers and the same 13 labels as the first record; only RequestNum
            // (250) and the names differ.
            ScopeInfo info8 = new ScopeInfo()
            {
                Name = "BLD-直流无刷驱动器",
                FullName = "WELNORA.Forms.BLD1Form",
                ChannelNo1 = 80,
                ChannelNo2 = 81,
                SampleInterval = 82,
                DataLogFlag = 83,
                SampleNumber = 84,
                SampleType = 85,
                RequestNum = 250,
                RequestAddr = 200,
                SampleStop = -1,
                Items = new List<string>() { 
                    "位置误差", 
                    "速度给定", 
                    "速度反馈",
                    "电流A参考", 
                    "电流A反馈", 
                    "电流B参考", 
                    "电流B反馈", 
                    "Id给定", 
                    "Id反馈", 
                    "Iq给定", 
                    "Iq反馈",

                    "位置给定", 
                    "位置反馈",
                }
            };

            // Sets both SampleType and SampleStop to 85, while its other four settings keep 105 to
            // 109.
            ScopeInfo info9 = new ScopeInfo()
            {
                Name = "测试软件",
                FullName = "WELNORA.Forms.TESTForm2",
                ChannelNo1 = 105,
                ChannelNo2 = 106,
                SampleInterval = 107,
                DataLogFlag = 108,
                SampleNumber = 109,
                SampleType = 85,
                RequestNum = 2000,
                RequestAddr = 200,
                SampleStop = 85,
                Items = new List<string>() { 
                    "脉冲",
                    "速度"
                }
            };

              // The six settings span 176 to 181, but not in field order: SampleNumber is 179,
              // SampleType 180 and DataLogFlag 181.
              ScopeInfo info10 = new ScopeInfo()
            {
                Name = "YKD2405PE",
                FullName = "WELNORA.Forms.YKD2405PE",
                ChannelNo1 = 176,
                ChannelNo2 = 177,
                SampleInterval = 178,
                DataLogFlag = 181,
                SampleNumber = 179,
                SampleType = 180,
                RequestNum = 2000,
                RequestAddr = 200,
                SampleStop = -1,
                Items = new List<string>() { 
                    "位置误差", 
                    "速度给定",
                    "速度反馈", 
                    "电流A参考", 
                    "电流A反馈", 
                    "电流B参考", 
                    "电流B反馈", 
                    "保留1",
                    "保留2",
                    "保留3",
                    "保留4"
                }
            };

            // Dictionary.Add throws on a duplicate key, so every FullName must differ. A repeated
            // FullName would make this constructor fail during static initialization, and first
            // use of ScopeManage would then throw TypeInitializationException. The order of these
            // calls differs from the order the records are built in, and dictionary enumeration
            // order is not guaranteed, so no code should depend on it.
            Infos.Add(info1.FullName, info1);
            Infos.Add(info2.FullName, info2);
            Infos.Add(info4.FullName, info4);
            Infos.Add(info6.FullName, info6);
            Infos.Add(info5.FullName, info5);
            Infos.Add(info7.FullName, info7);
            Infos.Add(info8.FullName, info8);
            Infos.Add(info9.FullName, info9);
            Infos.Add(info10.FullName, info10);
            Infos.Add(info3.FullName, info3);
        }
    }

}
