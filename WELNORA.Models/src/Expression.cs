/*
 * Declares the contract for runnable expressions and the enumerations shared across the models
 * namespace. IExpression has a single Execute method that receives a QContext. The enums name
 * operations, bus drive models, drive kinds, DriverType members, command categories, layouts,
 * result kinds, operand shapes and parameter types. None of them holds state or logic. OperateEnum
 * and LayoutType give extra names to values they already define, so an aliased name compares equal
 * to the member it points at.
 */
namespace WELNORA.Models {
    /// <summary>
    /// Execute returns nothing, so an implementation can pass its outcome back only through the
    /// QContext it is given or through its own state.
    /// </summary>
    public interface IExpression {
        void Execute(QContext context);
    }

    public enum OperateEnum
    {
        /// <summary>
        /// Members up to Import take positional values 0 to 12, and every alias below reuses one of
        /// them, so inserting or reordering members in this first block shifts the aliases too.
        /// </summary>
        WriteRegister,
        ReadRegister,
        SaveParameter,
        ReadParameter,
        SaveFlash,
        ReadFlash,
        UpdateFlash,
        ClearFlash,
        RegisterType1,
        RegisterType2,
        RegisterType3,
        Export,
        Import,
        // RegisterModule 发送的名称与 ESS42Form 处理的名称，指向同一操作
        ReadBasicParam = RegisterType1,
        ReadSettingParam = RegisterType2,
        ReadAdvancedParam = RegisterType3,
        DownloadParameter = SaveParameter,
        ReadEepromParam = ReadFlash,
        SaveEepromParam = SaveFlash,
        ClearEepromParam = ClearFlash,
        UpdateParam = UpdateFlash,
        /// <summary>
        /// Aliases can chain: Clear takes ReadBasicParam, which takes RegisterType1, so all three
        /// equal 8. A switch cannot carry case labels for two of them, and ToString on 8 may return
        /// any of the three names.
        /// </summary>
        Clear = ReadBasicParam,
        Clear1 = ReadSettingParam,
        Save = Export,
        Load = Import,
        Read = ReadParameter,
        Write = DownloadParameter,
        RestoFactorySet = ClearEepromParam,
        ReadDown = ReadEepromParam,
        WriteDown = SaveEepromParam
    }

    public enum DRIVERMODE_BUS
    {
        /// <summary>
        /// Values are set explicitly and 3 has no member, so casting 3 gives a value for which
        /// Enum.IsDefined returns false.
        /// </summary>
        YKD2405PR = 1,
        YKD2608PR = 2,
        SSD2505PR = 4,
        SSD2608PR = 5,
        YKD2204PR = 6,
        YSS57_R = 7,
        ESS28_R = 8,
        ESS42_R = 9,
        ESS57_R=10,
        ESS60_R=11,
        ESS86_R=12
    }

    public enum DRIVERTYPE
    {
        MSS,
        SSD,
        BUS,
        YKD
    }

     public enum DriverType
    {
        SSD1Form,
        MSS3Form,
        BUS1Form,
        QProgForm,
        SQLiteForm,
        TESTForm,
        MSM3Form,
        YKDForm,
        ESS42Form,
        MSL3Form
    }


     public enum QCmdType
     {
         COMMANDNULL,
         MOTORCONTROL,			//电机控制类
         SYSTEMCONFIG,			//系统控制类
         INPUTOUTPUT,			//输入输出口
         COMMUNICATION,			//信号通讯类			
         POINTMOVEMENT,			//  点位运动命令
         BACKTOORIGINAL,			// 回原点
         COEFFICIENT,			//  系数命令
         MALFUNCTION,			// 故障处理
         REGISTER,			//寄存器命令
         QUEUECONTROL,			//队列控制命令
         WAITORDELAY,			//等待或者延时命令
         QPROGRAM,				//执行QPROGRAM程序
         IMMEDIATE,				//立即指令
     };

     public enum LayoutType
     {
         Horizontal,
         Vertical,
         /// <summary>
         /// Raw and Single equal Horizontal (0) and Vertical (1), so either name can be stored or
         /// compared.
         /// </summary>
         Raw = Horizontal,
         Single = Vertical
     }

    public enum ResultType
    {
        STATE,
        READ,
        WRITE
    }

    public enum QOperType
    {
        NULL_OPER,
        ONE_PARAM,
        TWO_PARAM,
        REGISTER,
        JMP_CALL,
        JMP_GOTO
    }

    public enum QParamType
    {
        /// <summary>
        /// NULL is 0 and is therefore the value an unset QParamType field holds.
        /// </summary>
        NULL,
        INT,
        STRING,
        ENUM,
        DOUBLE,
        CHAR,
        FLOAT,
        BOOL,
        BYTE,
        BIT
    }
}
