/*
 * Wraps a motion-control card behind one shared object. InitBoard opens the card, InitParam loads
 * the per-axis and look-ahead settings, and SetAxisNo then chooses the main axis that every other
 * method acts on. Each motion start (position, jog or return move) first refuses to run while the
 * card reports that axis busy. It then fills a request struct, picks channel 0 for axes 0 to 3 or
 * channel 1 for axes 4 to 7, and passes the struct to the MCN420 calls. The axis after the main
 * one serves as the second encoder and as the high-speed compare and pulse-output axis. Results
 * and errors are reported as text through CallBack rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using WELNORA.Models;

namespace WELNORA.Motion
{
    /// <summary>
    /// Holds the state for one card: cardNo, the chosen main axis, the compare-unit settings and
    /// moveStart. Nothing here reassigns cardNo, HCmpNo, CmpSource or CmpLogic, so every call
    /// addresses card 0 and compare unit 0 with the initial source and logic values.
    /// </summary>
    public class MCN420Object
    {
        /// <summary>
        /// 运动控制卡单例对象
        /// </summary>
        private static MCN420Object instance;

        /// <summary>
        /// 消息打印事件
        /// </summary>
        public EventHandler CallBack;

        /// <summary>
        /// 卡编号
        /// </summary>
        uint cardNo = 0;

        /// <summary>
        /// 轴编号
        /// </summary>
        private int axisNo = 0;

        /// <summary>
        /// 卡数量
        /// </summary>
        private uint cardNum = 0;

        /// <summary>
        /// 高速比较器编号
        /// </summary>
        private uint HCmpNo = 0;

        /// <summary>
        /// 比较源
        /// </summary>
        private uint CmpSource = 0;

        /// <summary>
        /// 比较输出逻辑
        /// </summary>
        private uint CmpLogic = 1;

        /// <summary>
        /// 比较模式
        /// </summary>
        private uint CmpMode = 5;

        /// <summary>
        /// 最近一次位置运动的起点
        /// </summary>
        private double moveStart = 0;

        /// <summary>
        /// Private, so Instance is the only way to obtain an object.
        /// </summary>
        private MCN420Object()
        { }
        /// <summary>
        /// Uses double-checked locking. The outer test skips the lock once the object exists, and
        /// the inner test stops two threads that both saw null from each creating an object.
        /// </summary>
        public static MCN420Object Instance()
        {
            if (instance == null)
            {
                lock (_lock)
                {
                    if (instance == null)
                    {
                        instance = new MCN420Object();
                    }
                }
            }
            return instance;
        }
        /// <summary>
        /// 设置轴编号
        /// </summary>
        /// <param name="no"></param>
        public void SetAxisNo(int no)
        {
            this.axisNo = no;
            // Only stores the number and makes no card call, so an out-of-range axis shows up only
            // when a later method uses it.
            CallBackMessages(string.Format("运动控制器设置轴编号{0}为主轴", no));
        }
        /// <summary>
        /// 打印信息
        /// </summary>
        /// <param name="messages"></param>
        private void CallBackMessages(string messages)
        {
            // With no subscriber the message is dropped.
            if (CallBack != null)
            {
                CallBack(this, new MessageArgs(messages));
            }
        }
        /// <summary>
        /// 初始化运动控制器
        /// </summary>
        /// <returns></returns>
        public int InitBoard()
        {
            // The returned card count is also the success test: 1 to 16 is accepted, and anything
            // else is reported as a connection failure. Because cardNum is unsigned, the <= 0 test
            // can only match 0.
            cardNum = MCN420.YK_board_init();
            if (cardNum <= 0 || cardNum > 16)
            {
                CallBackMessages(string.Format("{0}:{1}", "出错警告", "设备与主机通讯发生错误，主机无法链接设备，请检查网线是否真确链接好，卡电源是否正确供电!!"));
            }
            else
            {
                CallBackMessages("运动控制器初始化成功！");
            }
            // The raw count is returned in both cases, for example 0 on failure, so callers must
            // test it themselves; nothing here blocks later calls when it is 0.
            return (int)cardNum;
        }
        /// <summary>
        /// 运动控制器初始化参数
        /// </summary>
        public void InitParam()
        {
            //预读入运动控制卡的预备参数,在设置时用来设置轴的最大位置脉冲与最小位置输入值
            MCN420.Set_Ahead_Param myParam = new MCN420.Set_Ahead_Param();
            // The array fields of a new struct start out null, so each one below is allocated
            // before the loops fill it: 8 entries for per-axis settings, 4 for handwheel ratios
            // and 32 for input inversion.
            MCN420.Init_Param myInitParam = new MCN420.Init_Param();

            //定义ret用于接收接口返回值
            int ret;

            //脉冲当量设置部分
            myInitParam.iAxisSLMTP = new double[8];
            myInitParam.iAxisSLMTN = new double[8];
            myInitParam.iEncRatio = new double[8];
            myInitParam.iCommadRatio = new double[8];
            myInitParam.iStopMotion = new uint[8];
            //输出脉冲模式设置部分
            myInitParam.AxisPulseOutMode = new uint[8];
            myInitParam.AxisEncodeInMode = new uint[8];
            //安全检测输入设置部分
            myInitParam.AxisAlmInPutEnable = new uint[8];
            myInitParam.AxisAlmInPutSelect = new uint[8];
            myInitParam.AxisPLimitInPutEnable = new uint[8];
            myInitParam.AxisPLimitInPutSelect = new uint[8];
            myInitParam.AxisNLimitInPutEnable = new uint[8];
            myInitParam.AxisNLimitInPutSelect = new uint[8];
            myInitParam.AxisSoftPLimitEnable = new uint[8];
            myInitParam.AxisSoftNLimitEnable = new uint[8];
            //定位控制输入设置部分
            myInitParam.AxisHomeInPutEnable = new uint[8];
            myInitParam.AxisHomeInPutSelect = new uint[8];
            myInitParam.AxisHandSelectEnable = new uint[8];
            myInitParam.AxisHandInputSelect = new uint[8];
            myInitParam.HandWheelRatioEnable = new uint[4];
            myInitParam.HandWheelRatioInputSelect = new uint[4];
            //输入信号取反设置部分
            myInitParam.InputInvertBit = new byte[32];

            //循环变量定义部分
            int i = 0;

            //参数初始化
            for (i = 0; i < 8; i++)
            {
                myInitParam.CmdNum = 0;
                if (i < 4)
                {
                    myInitParam.Channel = 0;
                }
                else
                {
                    myInitParam.Channel = 1;
                }
                // Every axis from 0 to 7 receives identical limit, ratio, I/O-select and home
                // settings, so giving one axis its own value needs an index test inside this loop.
                myInitParam.iAxisSLMTP[i] = 9.999999999e8;
                myInitParam.iAxisSLMTN[i] = -9.999999999e8;
                myInitParam.iEncRatio[i] = 1;
                myInitParam.iCommadRatio[i] = 1;
                myInitParam.iStopMotion[i] = 0;
                //默认方向脉冲加方向脉冲，方式方向与脉冲修改第10位
                myInitParam.AxisPulseOutMode[i] = 12;
                myInitParam.AxisEncodeInMode[i] = 0;               //编码器反馈模式  0： A相加B相  1: CW/CCW

                //安全检测输入设置部分
                myInitParam.AxisAlmInPutEnable[i] = 0;             //伺服驱动器报警EMG有效
                myInitParam.AxisAlmInPutSelect[i] = 4;             //伺服驱动器报警信号用输入口的第4位输入

                myInitParam.AxisPLimitInPutEnable[i] = 0;			        //正限位有效
                myInitParam.AxisPLimitInPutSelect[i] = 1;			        //正限位信号用输入口第2位输入   
                myInitParam.AxisNLimitInPutEnable[i] = 0;			        //负限位有效
                myInitParam.AxisNLimitInPutSelect[i] = 2;			        //负限位信号用输入口第3位输入
                myInitParam.AxisSoftPLimitEnable[i] = 1;			        //不开启软件限位  系统位置>设定目标位置限位开关就会报警
                myInitParam.AxisSoftNLimitEnable[i] = 1;			        //不开启软件限位

                //定位控制输入设置部分
                myInitParam.AxisHomeInPutEnable[i] = 1;                     //原点有效
                myInitParam.AxisHomeInPutSelect[i] = 5;                     //原点信号用输入口第5位输入

                myInitParam.AxisHandSelectEnable[i] = 0;                    //[]手轮脉冲输入设置  0：未使能，1：使能
                myInitParam.AxisHandInputSelect[i] = 0;                     //手轮脉冲输入信号选择
            }

            //参数初始化
            for (i = 0; i < 4; i++)
            {
                // The handwheel ratio arrays have only 4 entries, hence the separate loop bound.
                myInitParam.HandWheelRatioEnable[i] = 0;
                myInitParam.HandWheelRatioInputSelect[i] = 0;
            }

            myInitParam.EmgInPutEnable = 0;						//急停[9]输入无效
            myInitParam.EmgInPutSelect = 0;						//急停[9]用输入口的第0位输入，输入口的每一位可以自由选择

            //输入信号取反设置部分
            for (i = 0; i < 32; i++)
            {
                //不取反
                myInitParam.InputInvertBit[i] = 0xff;
            }
            //配置插补运动时默认的将参数
            myInitParam.InterpoVel = 0;     //插补运行速度        单位：m/s(决定插补圆弧形状，与合成速度无关)
            // Every interpolation rate in the init struct is left at 0, while the look-ahead
            // struct below carries the nonzero rates; both structs are sent to the card.
            myInitParam.InterpoStartVel = 0;
            myInitParam.InterpoEndVel = 0;
            myInitParam.InterpoAcc = 0;
            myInitParam.InterpoDec = 0;
            myInitParam.InterpJerkAcc = 0;
            myInitParam.InterpJerkDec = 0;
            myInitParam.InterpoAccTime = 0;
            myInitParam.InterpoDecTime = 0;
            myInitParam.InterpoType = 1;
            myInitParam.InterpoMaxAng = 0.01;   //当运行直线轨迹时，指定该参数为大于0.005时，则当转角足够小时，会自动进入终点折线运动

            //配置预读参数
            myParam.InterpoStartVel = 0.1;  //插补起跳速度   单位：m/s
            myParam.InterpoVel = 0.6;       //插补运行速度   单位：m/s   
            myParam.InterpoAcc = 0.010;     //插补加速度       单位：m/s^2
            myParam.InterpJerkAcc = 0.0001; //插补加加速    单位：m/s^3
            myParam.InterpoDec = 0.0002;    //插补减速度       单位：m/s^2
            myParam.InterpJerkDec = 0.00011;//插补减减速     单位：m/s^3
            myParam.MaxAngVel = 0.01;       //设置最大拐角限速  ：si 默认值为0.2。由于拐角限速在算法实现过程中，若相邻节点间距较大，拐角限速自动调整，与该值无关

            //配置不左右插补运行时的转弯过渡形式
            //0：正切转弯过渡 （普通切割）  1：抛物线转弯过渡 (台阶平面铣削) 2: 自动减速切削(速度自动调节，加工效果佳，转弯有过较大减速)。
            myParam.STFlag = 0;

            //将参数配置到卡上
            ret = MCN420.YK_init_param(cardNo, ref myInitParam);

            // The same look-ahead struct is sent twice with only Channel changed, so channels 0
            // and 1 receive identical values.
            myParam.Channel = 0;
            MCN420.YK_set_ahead(cardNo, ref myParam);
            myParam.Channel = 1;
            MCN420.YK_set_ahead(cardNo, ref myParam);

            CallBackMessages("运动控制器参数初始化成功！");
        }

        /// <summary>
        /// 位置模式启动
        /// </summary>
        /// <param name="acctime">加速度</param>
        /// <param name="maxspeed">最大速度</param>
        /// <param name="pulse">脉冲</param>
        /// <param name="accel">真为按加速时间加速 false为按加速时间减速</param>
        /// <param name="type">真为S曲线 false为梯形</param>
        public void PosMoveStart(double acctime, double maxspeed, double pulse, bool accel, bool type)
        {
            // Both the main axis and the axis after it have their encoder counter mode set to 1,
            // and this happens before the busy check, so it also runs when the move is then
            // refused.
            uint in_mode = 1;
            MCN420.YK_set_encoder_counter_inmode(cardNo, (uint)axisNo, in_mode);
            MCN420.YK_set_encoder_counter_inmode(cardNo, (uint)axisNo + 1, in_mode);

            //返回值
            int ret = 0;   //用来接收接口函数返回值

            //如果检测到有轴在运动中，则立即退出。
            if (MCN420.YK_check_done(cardNo, axisNo) == 0)
            {
                // A result of 0 from YK_check_done is treated as still moving. The request is then
                // dropped with a warning, not queued.
                string index = Convert.ToString(axisNo);
                string str = "系统检测到第" + index + "轴正在运动中，请停止后下发!";
                CallBackMessages(string.Format("{0}:{1}", "错误警告", str));
                return;
            }
            else
            {
                //配置单轴运动/点位运动参数
                MCN420.Single_Req_Param myParam = new MCN420.Single_Req_Param();
                myParam.CmdNum = 0;        //命令码存放寄存器地址：当前未启用，缺省配置为0
                myParam.nAxis = (uint)axisNo;           //该轴存放寄存器地址
                if (axisNo < 4)
                {
                    myParam.Channel = 0;
                }
                else
                {
                    myParam.Channel = 1;
                }
                // type true selects flag 0 (S-curve) and false selects flag 1 (trapezoid).
                myParam.STFlag = (uint)(type ? 0 : 1);           //0：支持使用S曲线  ,  1 ：纯梯形速度曲线   
                myParam.ParaType = 1;      //0：绝对方式    1：相对方式
                myParam.PosType = 0;       //0：按脉冲位置运动  1：按米制标尺位置运动 2:按角度运动 
                myParam.AxisPos = pulse;   // 要运行的距离   单位：pulse
                // maxspeed is divided by 1000 before it is passed, so 200 becomes 0.2.
                myParam.InterpoVel = maxspeed / 1000;       //要运行的最大速度 单位：m/s  
                if (accel)
                {
                    // Only one ramp follows acctime and the other is fixed at maxspeed / 500000.
                    // With maxspeed 200 and acctime 0.5, accel true gives InterpoAcc 200 / 500 =
                    // 0.4 and InterpoDec 0.0004; accel false swaps the two.
                    myParam.InterpoAcc = maxspeed / (acctime * 1000);
                    myParam.InterpoDec = maxspeed / 500000;
                }
                else
                {
                    myParam.InterpoAcc = maxspeed / 500000;
                    myParam.InterpoDec = maxspeed / (acctime * 1000);
                }

                // The command position is captured just before the move is issued, so
                // WaitMotionStop(double) can measure travel from it. A refused move leaves the
                // earlier value in place.
                moveStart = MCN420.YK_get_command_position(cardNo, axisNo);
                ret = MCN420.YK_pmove(cardNo, ref myParam);
                // A nonzero result from YK_pmove is reported as an execution problem; zero is
                // reported as success with the requested pulse count.
                if (ret != 0)
                {
                    string str1 = Convert.ToString(axisNo);
                    str1 += "号轴执行有问题，请检查!";
                    CallBackMessages(str1);
                }
                else
                    CallBackMessages(string.Format("运动控制器执行位置模式,位移{0}个脉冲", pulse));
            }
        }
        /// <summary>
        /// 位置模式启动
        /// </summary>
        /// <param name="acctime">加速时间</param>
        /// <param name="dectime">减速时间</param>
        /// <param name="maxspeed">最大速度</param>
        /// <param name="pulse">脉冲</param>
        public void PosMoveStart(double acctime, double dectime, double maxspeed, double pulse)
        {
            // Follows the same flow as the overload above, but is always S-curve and takes
            // separate ramp times. With maxspeed 200, acctime 0.5 and dectime 0.25 the values sent
            // are velocity 0.2, InterpoAcc 0.4 and InterpoDec 0.8.
            uint in_mode = 1;
            MCN420.YK_set_encoder_counter_inmode(cardNo, (uint)axisNo, in_mode);
            MCN420.YK_set_encoder_counter_inmode(cardNo, (uint)axisNo + 1, in_mode);

            //返回值
            int ret = 0;   //用来接收接口函数返回值

            //如果检测到有轴在运动中，则立即退出。
            if (MCN420.YK_check_done(cardNo, axisNo) == 0)
            {
                string index = Convert.ToString(axisNo);
                string str = "系统检测到第" + index + "轴正在运动中，请停止后下发!";
                CallBackMessages(string.Format("{0}:{1}", "错误警告", str));
                return;
            }
            else
            {
                //配置单轴运动/点位运动参数
                MCN420.Single_Req_Param myParam = new MCN420.Single_Req_Param();
                myParam.CmdNum = 0;        //命令码存放寄存器地址：当前未启用，缺省配置为0
                myParam.nAxis = (uint)axisNo;           //该轴存放寄存器地址
                if (axisNo < 4)
                {
                    myParam.Channel = 0;
                }
                else
                {
                    myParam.Channel = 1;
                }
                myParam.STFlag = 0;           //0：支持使用S曲线  ,  1 ：纯梯形速度曲线   
                myParam.ParaType = 1;      //0：绝对方式    1：相对方式
                myParam.PosType = 0;       //0：按脉冲位置运动  1：按米制标尺位置运动 2:按角度运动 
                myParam.AxisPos = pulse;   // 要运行的距离   单位：pulse
                myParam.InterpoVel = maxspeed / 1000;       //要运行的最大速度 单位：m/s  
                myParam.InterpoAcc = maxspeed / (acctime * 1000);
                myParam.InterpoDec = maxspeed / (dectime * 1000);

                // As in the other overload, moveStart must be set before YK_pmove so that
                // WaitMotionStop(double) measures from the right origin.
                moveStart = MCN420.YK_get_command_position(cardNo, axisNo);
                ret = MCN420.YK_pmove(cardNo, ref myParam);
                if (ret != 0)
                {
                    string str1 = Convert.ToString(axisNo);
                    str1 += "号轴执行有问题，请检查!";
                    CallBackMessages(str1);
                }
                else
                    CallBackMessages(string.Format("运动控制器执行位置模式,位移{0}个脉冲", pulse));
            }
        }
        /// <summary>
        /// 减速停止
        /// </summary>
        public void DecelStop()
        {
            // Passes option 0 to the stop call; EmgStop passes 1 for the same axis.
            int ret = 0;
            uint AxisNo = (uint)axisNo;
            uint option = 0;
            ret = MCN420.YK_stop_one_axis(cardNo, AxisNo, option);
            if (ret != 0)            //基本减速停止函数 注意：此函数能立即停止脉冲的输出，所以运行此函数后还必须用其他的函数把输出域脉冲配置成0，否则将继续用最大速度往0方向运行
            {
                CallBackMessages(string.Format("{1}:{0}", "轴当前运动停止时发生错误！", "错误警告"));
                return;
            }
            // The 100 ms pause runs only when the stop call succeeds. The message does not confirm
            // that the axis has stopped; WaitMotionStop does that.
            Thread.Sleep(100);
            CallBackMessages("等待运动控制器停止");

        }
        /// <summary>
        /// 等待运动控制卡停止，
        /// </summary>
        /// <param name="pulse"></param>
        /// <returns></returns>
        public bool WaitMotionStop(double pulse)
        {
            // The value read here is the command position, not a speed. pulse is the distance of
            // the last relative move, so the loop exits once the axis has come within 100 pulses
            // of it from where that move began, e.g. 9900 of 10000 in either direction, or once
            // the card reports the axis stopped (a stop or limit ends the move short).
            double position = MCN420.YK_get_command_position(cardNo, axisNo);
            while (Math.Abs(position - moveStart) < Math.Abs(pulse) - 100 && MCN420.YK_check_done(cardNo, axisNo) == 0)
            {
                // Polls every 100 ms with no time limit. If the position never nears the target
                // and the card never reports done, this loop does not return.
                Thread.Sleep(100);
                position = MCN420.YK_get_command_position(cardNo, axisNo);
            }
            // Writes the final command position to the console besides raising the usual message.
            // The method returns true in every case.
            System.Console.WriteLine(position);
            CallBackMessages("等待运动控制器停止");
            return true;

        }
        /// <summary>
        /// 等待运动控制卡停止，
        /// </summary>
        /// <returns></returns>
        public bool WaitMotionStop()
        {
            // Blocks the calling thread, polling every 100 ms with no timeout, until the card
            // reports the main axis done. The result is always true.
            while (MCN420.YK_check_done(cardNo, axisNo) == 0)
            {
                Thread.Sleep(100);
            }
            CallBackMessages("等待运动控制器停止");
            return true;
        }
        /// <summary>
        /// 速度模式启动
        /// </summary>
        /// <param name="vel">速度</param>
        public void VelMoveStart(int vel)
        {
            // Only the main axis has its encoder mode set here, whereas the position moves also
            // set the axis after it.
            uint in_mode = 1;
            MCN420.YK_set_encoder_counter_inmode(cardNo, (uint)axisNo, in_mode);

            int ret = 0;   //用来接收接口函数返回值
            //如果检测到有轴在运动中，则立即退出。
            if (MCN420.YK_check_done(cardNo, axisNo) == 0)
            {
                string index = Convert.ToString(axisNo);
                string str = "系统检测到第" + index + "轴正在运动中，请停止后下发!";
                CallBackMessages(string.Format("{0}:{1}", "错误警告", str));
                return;
            }
            else
            {
                //配置单轴运动/点位运动参数	
                MCN420.Jog_Req_Param myParam = new MCN420.Jog_Req_Param();
                myParam.CmdNum = 0;        //命令码存放寄存器地址：当前未启用，缺省配置为0
                myParam.nAxis = (uint)axisNo;           //该轴存放寄存器地址
                if (axisNo < 4)
                {
                    myParam.Channel = 0;
                }
                else
                {
                    myParam.Channel = 1;
                }
                myParam.STFlag = 1;           //0：支持使用S曲线  ,  1 ：纯梯形速度曲线   
                myParam.ParaType = 1;      //0：绝对方式    1：相对方式

                // The direction is fixed at -1, so vel controls only the speed: vel 500 gives
                // InterpoVel 0.5.
                myParam.Dir = -1;          //运行方向    1：正方向  -1：负方向
                myParam.InterpoVel = vel * 1.0 / 1000;       //要运行的最大速度 单位：m/s
                myParam.InterpoStartVel = 0.01;            //起跳速度     单位：m/s
                myParam.InterpoEndVel = 0.01;            //结束的目标速度 
                myParam.InterpoAcc = 0.1;              //加速度       单位：m/s^2
                myParam.InterpoDec = 0.1;              //减速度       单位：m/s^2
                myParam.InterpJerkAcc = 0.001;          //加速度改变时的加速度变化率
                myParam.InterpJerkDec = 0.001;               //减速度改变时的加速度变化率

                ret = MCN420.YK_vmove(cardNo, ref myParam);

                if (ret != 0)
                {
                    string str1 = Convert.ToString(axisNo);
                    str1 += "号轴执行有问题，请检查!";
                    CallBackMessages(str1);
                }
                else
                    CallBackMessages(string.Format("运动控制器执行速度模式,脉冲速度：{0}k", vel));
            }
        }

        /// <summary>
        /// 重置目标位置
        /// </summary>
        /// <param name="pos"></param>
        public void ResetTargetPos(int pos)
        {
            // Passes 0 and pos to YK_change_position for the main axis. The result goes into ret
            // and is not reported.
            int ret = 0;
            //重置实际的目标位置
            ret = MCN420.YK_change_position(cardNo, (uint)axisNo, 0, pos);
        }
        /// <summary>
        /// 极速赶回机器人原点
        /// </summary>
        public void RapidReturnToOrigin()
        {
            // Uses the same busy check and jog request as VelMoveStart, with direction -1 but
            // fixed rates of velocity 60000 and acceleration and deceleration 1000. Unlike
            // VelMoveStart, it sends no message on success.
            uint in_mode = 1;
            MCN420.YK_set_encoder_counter_inmode(cardNo, (uint)axisNo, in_mode);

            int ret = 0;   //用来接收接口函数返回值
            //如果检测到有轴在运动中，则立即退出。
            if (MCN420.YK_check_done(cardNo, axisNo) == 0)
            {
                string index = Convert.ToString(axisNo);
                string str = "系统检测到第" + index + "轴正在运动中，请停止后下发!";
                CallBackMessages(string.Format("{0}:{1}", "错误警告", str));
                return;
            }
            else
            {
                //配置单轴运动/点位运动参数	
                MCN420.Jog_Req_Param myParam = new MCN420.Jog_Req_Param();
                myParam.CmdNum = 0;        //命令码存放寄存器地址：当前未启用，缺省配置为0
                myParam.nAxis = (uint)axisNo;           //该轴存放寄存器地址
                if (axisNo < 4)
                {
                    myParam.Channel = 0;
                }
                else
                {
                    myParam.Channel = 1;
                }
                myParam.STFlag = 1;           //0：支持使用S曲线  ,  1 ：纯梯形速度曲线   
                myParam.ParaType = 1;      //0：绝对方式    1：相对方式

                myParam.Dir = -1;          //运行方向    1：正方向  -1：负方向
                myParam.InterpoVel = 60000;       //要运行的最大速度 单位：m/s
                myParam.InterpoStartVel = 0.01;            //起跳速度     单位：m/s
                myParam.InterpoEndVel = 0.01;            //结束的目标速度 
                myParam.InterpoAcc = 1000;              //加速度       单位：m/s^2
                myParam.InterpoDec = 1000;              //减速度       单位：m/s^2
                myParam.InterpJerkAcc = 0.9;          //加速度改变时的加速度变化率
                myParam.InterpJerkDec = 0.9;               //减速度改变时的加速度变化率
                ret = MCN420.YK_vmove(cardNo, ref myParam);
                if (ret != 0)
                {
                    string str1 = Convert.ToString(axisNo);
                    str1 += "号轴执行有问题，请检查!";
                    CallBackMessages(str1);
                }
            }
        }
        /// <summary>
        /// 急停
        /// </summary>
        public void EmgStop()
        {
            // Passes option 1, which sets this stop apart from DecelStop's option 0. Unlike
            // DecelStop, a failed stop does not return early: the pause and the alarm clearing
            // still run.
            int ret = 0;
            uint AxisNo = (uint)axisNo;
            uint option = 1;
            ret = MCN420.YK_stop_one_axis(cardNo, AxisNo, option);
            if (ret != 0)            //基本减速停止函数 注意：此函数能立即停止脉冲的输出，所以运行此函数后还必须用其他的函数把输出域脉冲配置成0，否则将继续用最大速度往0方向运行
            {
                CallBackMessages(string.Format("{1}:{0}", "轴当前运动停止时发生错误！", "错误警告"));
            }
            Thread.Sleep(100);
            //清除报警
            ret = MCN420.YK_remove_axis_alm(cardNo, axisNo);
            // The alarm-clear call is issued twice in a row, and neither result is checked.
            ret = MCN420.YK_remove_axis_alm(cardNo, axisNo);
        }
        /// <summary>
        /// 清除系统目前坐标
        /// </summary>
        public void ClearPos()
        {
            // Zeroes the command and encoder positions on both the main axis and the axis after
            // it. Each call overwrites ret, so the check below sees only the last result, the
            // encoder of the second axis.
            int ret = 0;
            ret = MCN420.YK_set_command_position(cardNo, (uint)axisNo, 0);
            ret = MCN420.YK_set_command_position(cardNo, (uint)axisNo + 1, 0);
            ret = MCN420.YK_set_encoder_position(cardNo, (uint)axisNo, 0);
            ret = MCN420.YK_set_encoder_position(cardNo, (uint)axisNo + 1, 0);
            if (ret != 0)
            {
                CallBackMessages(string.Format("{1}:{0}", "位置清零出现错误！", "错误警告"));
            }
            // After a 20 ms pause, alarms are cleared on both axes, and neither result is checked.
            Thread.Sleep(20);
            //清除轴位置反馈误差过大
            ret = MCN420.YK_remove_axis_alm(cardNo, axisNo);
            ret = MCN420.YK_remove_axis_alm(cardNo, axisNo + 1);

            CallBackMessages("运动控制器清除位置");
        }
        /// <summary>
        /// Holds output high while input reads nonzero, rechecking every 100 ms, then drives it
        /// low. If the input already reads 0 after the first 100 ms wait, the output is only
        /// written low. Every read goes through GetInputStatus, so each loop also raises a message,
        /// and the number of loops has no limit.
        /// </summary>
        public void ClearAlamUntilInputClears(int output, int input)
        {
            Thread.Sleep(100);
            bool value = Convert.ToBoolean(Instance().GetInputStatus(input));
            while (value)
            {
                MCN420.YK_write_outbit(cardNo, (uint)output, 1);
                Thread.Sleep(100);
                CallBackMessages(string.Format("正在清除{0}端口超差报警", output));
                value = Convert.ToBoolean(Instance().GetInputStatus(input));
            }
            int ret = MCN420.YK_write_outbit(cardNo, (uint)output, 0);
            CallBackMessages(string.Format("运动控制器清除{0}端口超差报警", output));
        }
        /// <summary>
        /// 清除报警
        /// </summary>
        public void ClearAlam(int output)
        {
            // Drives the output high for about 100 ms, then low, without reading any input.
            int ret = MCN420.YK_write_outbit(cardNo, (uint)output, 1);
            Thread.Sleep(100);
            ret = MCN420.YK_write_outbit(cardNo, (uint)output, 0);
            CallBackMessages(string.Format("运动控制器清除{0}端口超差报警", output));
        }
        /// <summary>
        /// 清除轴报警
        /// </summary>
        public void ClearAxisAlam()
        {
            int ret = MCN420.YK_remove_axis_alm(cardNo, axisNo);
            CallBackMessages(string.Format("清除轴{0}报警", axisNo));
        }

        /// <summary>
        /// 获得轴报警状态
        /// </summary>
        public int GetAxisAlam()
        {
            // Returns the card's raw status unchanged; the message notes that a read was made but
            // not its value.
            int ret = MCN420.YK_get_axis_alm_status(cardNo, axisNo);
            CallBackMessages(string.Format("获取轴{0}报警", axisNo));
            return ret;
        }
        /// <summary>
        /// 关闭运动控制卡
        /// </summary>
        public void BoardClose()
        {
            // Only a zero result raises a message, so a failed close is silent.
            uint ret = MCN420.YK_board_close();
            if (ret == 0)
            {
                CallBackMessages("关闭运动控制卡成功！");
            }
        }

        /// <summary>
        /// 24伏使能信号高低电平
        /// </summary>
        public void Set24VSignalEnable(int enable)
        {
            //设置走斜坡信号一直为1
            int ret = MCN420.YK_write_outbit(cardNo, 5, (uint)enable);
            //设置起飞信号一直为1
            ret = MCN420.YK_write_outbit(cardNo, 6, (uint)enable);
            //设置回收一直为1		
            ret = MCN420.YK_write_outbit(cardNo, 7, (uint)enable);

            // After outputs 5, 6 and 7 are written to the enable value, all outputs 0 to 7 are
            // read back and reported in order. For example, if only those three read back as 1,
            // the message is "Output:0,0,0,0,0,1,1,1".
            List<string> outputResult = new List<string>();
            for (int i = 0; i < 8; i++)
            {
                int level = MCN420.YK_read_outbit(cardNo, i);
                outputResult.Add(level.ToString());
            }

            CallBackMessages("Output:" + string.Join(",", outputResult.ToArray()));

        }
        public void SetOutput24VDir(int output, int on_off)
        {
            // Casts on_off straight to the bit value, with no message and no result check.
            int ret = MCN420.YK_write_outbit(cardNo, (uint)output, (uint)on_off);
        }
        /// <summary>
        /// 24伏方向
        /// </summary>
        public void Generate24VPulse(int number)
        {
            // Toggles output 2 by writing i % 2, so number 3 writes 0,1,0,1,0,1 and leaves the
            // output high. There is no delay between writes, so the pulse width depends only on
            // how long each call takes. A number of 0 or below writes nothing but still raises the
            // message.
            for (int i = 0; i < number * 2; i++)
            {
                int ret = MCN420.YK_write_outbit(cardNo, 2, (uint)i % 2);
            }

            CallBackMessages(string.Format("产生{0}个脉冲", number));
        }
        /// <summary>
        /// 产生超差
        /// </summary>
        /// <param name="dir"></param>
        public void GenerateDeviation(int dir)
        {
            // Runs the same fast jog as RapidReturnToOrigin, except that the direction comes from
            // dir and success is reported.
            uint in_mode = 1;
            MCN420.YK_set_encoder_counter_inmode(cardNo, (uint)axisNo, in_mode);

            int ret = 0;   //用来接收接口函数返回值
            //如果检测到有轴在运动中，则立即退出。
            if (MCN420.YK_check_done(cardNo, axisNo) == 0)
            {
                string index = Convert.ToString(axisNo);
                string str = "系统检测到第" + index + "轴正在运动中，请停止后下发!";
                CallBackMessages(string.Format("{0}:{1}", "错误警告", str));
                return;
            }
            else
            {
                //配置单轴运动/点位运动参数	
                MCN420.Jog_Req_Param myParam = new MCN420.Jog_Req_Param();
                myParam.CmdNum = 0;        //命令码存放寄存器地址：当前未启用，缺省配置为0
                myParam.nAxis = (uint)axisNo;           //该轴存放寄存器地址
                if (axisNo < 4)
                {
                    myParam.Channel = 0;
                }
                else
                {
                    myParam.Channel = 1;
                }
                myParam.STFlag = 1;           //0：支持使用S曲线  ,  1 ：纯梯形速度曲线   
                myParam.ParaType = 1;      //0：绝对方式    1：相对方式

                myParam.Dir = dir;          //运行方向    1：正方向  -1：负方向
                myParam.InterpoVel = 60000;       //要运行的最大速度 单位：m/s
                myParam.InterpoStartVel = 0.01;            //起跳速度     单位：m/s
                myParam.InterpoEndVel = 0.01;            //结束的目标速度 
                myParam.InterpoAcc = 1000;              //加速度       单位：m/s^2
                myParam.InterpoDec = 1000;              //减速度       单位：m/s^2
                myParam.InterpJerkAcc = 0.9;          //加速度改变时的加速度变化率
                myParam.InterpJerkDec = 0.9;               //减速度改变时的加速度变化率
                ret = MCN420.YK_vmove(cardNo, ref myParam);
                if (ret != 0)
                {
                    string str1 = Convert.ToString(axisNo);
                    str1 += "号轴执行有问题，请检查!";
                    CallBackMessages(str1);
                }
                else
                    CallBackMessages("高速起跳产生超差报警");

            }
        }

        /// <summary>
        /// 读取输入状态
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public int GetInputStatus(int input)
        {
            // Returns the card's raw reading. ClearAlamUntilInputClears treats any nonzero value
            // as set.
            int ret = MCN420.YK_read_inbit(cardNo, input);
            CallBackMessages(string.Format("读取到输入端口{0}的状态：{1}", input, ret));
            return ret;
        }
        /// <summary>
        /// 输入状态
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public bool IsInputActive(int input, bool polarity)
        {
            int ret = MCN420.YK_read_inbit(cardNo, input);
            CallBackMessages(string.Format("读取到输入端口{0}的状态：{1}", input, ret));
            // With polarity true, a nonzero reading counts as active; with false the result is
            // inverted, so a reading of 0 counts as active.
            return polarity ? Convert.ToBoolean(ret) : !Convert.ToBoolean(ret);
        }

        public int GetOutputStatus(int output)
        {
            // Unlike the input reads, raises no message, so callers can poll it without flooding
            // CallBack.
            return MCN420.YK_read_outbit(cardNo, output);

        }
        /// <summary>
        /// 输出使能
        /// </summary>
        /// <param name="output"></param>
        public void SetMotorEnable(uint output)
        {
            int ret = MCN420.YK_write_outbit(cardNo, output, 1);
            CallBackMessages(string.Format("运动控制器执行{0}端口使能", output));
        }
        /// <summary>
        /// 输出释放
        /// </summary>
        /// <param name="output"></param>
        public void SetMotorRelease(uint output)
        {
            int ret = MCN420.YK_write_outbit(cardNo, output, 0);
            CallBackMessages(string.Format("运动控制器执行{0}端口释放电机", output));
        }

        /// <summary>
        /// 获取当前轴的速度
        /// </summary>
        /// <returns></returns>
        public double GetCurrentSpeed()
        {
            // Reads straight from the card and raises no message.
            return MCN420.YK_get_current_speed(cardNo, axisNo);
        }
        public double GetCurrentPos()
        {
            // Uses the current-position call, not the command position that PosMoveStart and
            // WaitMotionStop use.
            double value = MCN420.YK_get_current_position(cardNo, axisNo);
            CallBackMessages(string.Format("轴{0}当前位置：{1}", axisNo, value.ToString()));
            return value;
        }
        public double GetEncoder1Pos()
        {
            double value = MCN420.YK_get_encoder_position(cardNo, axisNo);
            CallBackMessages(string.Format("轴{0}编码器位置：{1}", axisNo, value));
            return value;
        }
        public double GetEncoder2Pos()
        {
            // The second encoder belongs to the axis after the main one, the same axis that
            // ClearPos zeroes and the compare unit is set to.
            double value = MCN420.YK_get_encoder_position(cardNo, axisNo + 1);
            CallBackMessages(string.Format("轴{0}编码器位置：{1}", axisNo + 1, value.ToString()));
            return value;
        }

        /// <summary>
        /// 设置高速比较点
        /// </summary>
        /// <param name="pulseWid"></param>
        /// <returns></returns>
        public int SetPulseCMPPoint(uint pulseWid)
        {
            // Sets up compare unit HCmpNo on the axis after the main one. pulseWid is multiplied
            // by 100 before it is sent, so 5 becomes 500; in the default unchecked context, any
            // value above 42949672 wraps around.
            int ret = 0;
            pulseWid *= 100;
            ret = MCN420.YK_hcmp_1d_set_config(cardNo, HCmpNo, (uint)axisNo + 1, CmpSource, CmpLogic, pulseWid);

            //数据模式，输出内容		
            CmpMode = 5;
            // Old points are cleared and the compare axis command position is reset to 0 before
            // the new table is loaded, so the points below count from a zero origin.
            ret = MCN420.YK_hcmp_1d_set_mode(cardNo, HCmpNo, CmpMode);

            //HCMP点清0
            ret = MCN420.YK_hcmp_1d_clear_point(cardNo, HCmpNo);

            //将比较轴位置清0	
            double cmd_pos = 0;
            ret = MCN420.YK_set_command_position(cardNo, (uint)axisNo + 1, cmd_pos);

            //等位置比较曲线
            int pointCount = 100;		//总共100个控制点
            uint pulse_width = 65530;	//设置周期为65.53ms
            // Loads a linear table of 100 points. The 65530 passed here is a separate width from
            // the scaled pulseWid given to the config call.
            ret = MCN420.YK_hcmp_1d_set_liner(cardNo, HCmpNo, pointCount, pulse_width);

            // 增加原先设定的触发点
            uint pos = 100;	//每隔100脉冲产生一个脉冲
            ret = MCN420.YK_hcmp_1d_add_point(cardNo, HCmpNo, pos);

            // Each call result above lands in ret and is overwritten, so the method returns 0
            // whatever the card reported.
            return 0;
        }
        public void SetPulseWid(uint pulseWid)
        {
            // Reapplies only the config with a new scaled width (3 becomes 300) and leaves the
            // mode and points as they were.
            pulseWid *= 100;
            int ret = MCN420.YK_hcmp_1d_set_config(cardNo, HCmpNo, (uint)axisNo + 1, CmpSource, CmpLogic, pulseWid);
        }
        public void HCmpCurrentState(ref int remainedPoints, ref int currentPoint, ref int runDonePoints)
        {
            // The three counters are written back through the ref arguments. HCmpNo is cast to int
            // for this call only.
            int ret = MCN420.YK_hcmp_1d_get_current_state(cardNo, (int)HCmpNo, ref remainedPoints, ref currentPoint, ref runDonePoints);
        }

        /// <summary>
        /// 停止高速比较
        /// </summary>
        public void StopHCmpAxis()
        {
            // Stops the axis after the main one. The 100 ms pause runs only when the stop call
            // returns 0, and a failure is silent.
            int ret = 0;   //用来接收接口函数返回值
            uint option = 0;		//命令码存放寄存器地址：当前未启用，缺省配置为0
            ret = MCN420.YK_stop_one_axis(cardNo, (uint)axisNo + 1, option);	//无论位置模式还是速度模式，都支持立即停止命令
            if (ret != 0)
            {
            }
            else
                Thread.Sleep(100);
        }

        /// <summary>
        /// 高速脉冲
        /// </summary>
        public int HighSpeedPulse(double speed = 10)
        {
            //在脉冲输出轴上添加点位运动
            //如果检测到有轴在运动中，则立即退出。
            if (MCN420.YK_check_done(cardNo, axisNo + 1) == 0)
            {
                // Returns -1 when the pulse axis is still busy, and again below if YK_pmove fails;
                // 0 means the move was issued.
                return -1;
            }
            else
            {
                MCN420.Single_Req_Param myParam = new MCN420.Single_Req_Param();
                myParam.CmdNum = 0;        //命令码存放寄存器地址：当前未启用，缺省配置为0
                myParam.nAxis = (uint)axisNo + 1;           //该轴存放寄存器地址
                // Axes 0 to 3 are on channel 0 and 4 to 7 on channel 1, as in the main-axis moves.
                myParam.Channel = (uint)(axisNo + 1 < 4 ? 0 : 1);
                myParam.STFlag = 0;           //0：支持使用S曲线  ,  1 ：纯梯形速度曲线   
                myParam.ParaType = 1;      //0：绝对方式    1：相对方式
                // A relative run of 1e8 with PosType 1, where the speed argument also sets the
                // start velocity and both ramps, so the default 10 gives 10 for each. The run ends
                // when the distance is covered or when StopHCmpAxis stops this same axis.
                myParam.PosType = 1;       //0：按脉冲位置运动  1：按米制标尺位置运动 2:按角度运动 
                myParam.AxisPos = 1e8;   // 要运行的距离   单位：pulse
                myParam.InterpoVel = speed;       //要运行的最大速度 单位：m/s  
                myParam.InterpoStartVel = speed;      //起跳速度     单位：m/s
                myParam.InterpoEndVel = 0.01;       //结束的目标速度 
                myParam.InterpoAcc = speed;              //加速度       单位：m/s^2
                myParam.InterpoDec = speed;              //减速度       单位：m/s^2
                myParam.InterpJerkAcc = 0.01;    //加速度改变时的加速度变化率
                myParam.InterpJerkDec = 0.01;     //减速度改变时的加速度变化率

                int ret = MCN420.YK_pmove(cardNo, ref myParam);
                if (ret != 0)
                {
                    return -1;
                }
                else
                    return 0;
            }
        }
        /// <summary>
        /// Static, so Instance can lock on it before any object exists.
        /// </summary>
        private static readonly object _lock = new object();


    }
}
