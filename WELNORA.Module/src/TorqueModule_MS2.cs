namespace WELNORA.Module
{
    /// <summary>
    /// 力矩模式模块: the register page of the rows of ParamType "力矩参数".
    /// </summary>
    public class TorqueModule_MS2 : DemoModule_MS2
    {
        public TorqueModule_MS2() : base("力矩参数")
        {
        }
    }
}
