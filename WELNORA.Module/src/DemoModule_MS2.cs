using System;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Models;

namespace WELNORA.Module
{
    /// <summary>
    /// 内测模式模块: the register page of the rows of ParamType "内测参数" in the drive's
    /// RegisterParamTable. It handles its own page buttons, as it has no host form that does.
    /// </summary>
    public class DemoModule_MS2 : RegisterModule
    {
        public DemoModule_MS2() : this("内测参数")
        {
        }

        protected DemoModule_MS2(string paramType)
        {
            ParamType = paramType;
            StartModule();
            OperateHandler += Operate;
        }

        /// <summary>
        /// The window hands the link on before it is shown; the page is read by its own buttons,
        /// not by RegisterModule's delayed refresh, which needs a window handle.
        /// </summary>
        public override void SetMediator(AbstractMediator mediator)
        {
            Mediator = mediator;
        }

        private void Operate(object sender, EventArgs e)
        {
            OperateArgs args = e as OperateArgs;
            switch (args.Type)
            {
                case OperateEnum.ReadParameter:
                    ReadRegisterByThread();
                    break;
                case OperateEnum.DownloadParameter:
                    WriteRegisterByThread();
                    break;
                case OperateEnum.Import:
                    ReadDataTable(args.Name);
                    break;
                case OperateEnum.Export:
                    FileHelper.WriteCSV(args.Name, WriteDataTable());
                    break;
            }
        }
    }

    /// <summary>
    /// SSD 内测模式模块：同一页面，读当前驱动器的参数表
    /// </summary>
    public class DemoModule_SSD : DemoModule_MS2
    {
    }

    /// <summary>
    /// BLD 运动模式模块：参数表中 ParamType 为"运动参数"的行
    /// </summary>
    public class DemoModule_BLD : DemoModule_MS2
    {
        public DemoModule_BLD() : base("运动参数")
        {
        }
    }
}
