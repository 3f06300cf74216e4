/*
 * Drives one motion-control card through the MCN420 calls, holding move settings as strings
 * (Pulse, Speed, Accel, Decel, Delay) on a single lazily created instance. A caller gets the
 * instance from CInstance, opens the card with MotionBoardOpen and configures it with
 * MotionBoardInit, then moves axis 0 either once with SingleAxisMotion or repeatedly with
 * RepeatMotion. RepeatMotion starts a thread running Worker, a four-step loop (move out to Pulse,
 * wait, move back to 0, wait) that runs until StopMotion sets ISEXIT. Both move paths parse the
 * string settings on every use and turn Speed, Accel and Decel into card values with the same
 * formulas.
 */
using System;
using System.Threading;
namespace WELNORA.Motion
{
    public class MotionObject
    {
        #region Basic Param
        /// <summary>
        /// Set once by CInstance; the constructor is private, so CInstance is the only way to
        /// obtain an object.
        /// </summary>
        private static MotionObject Instance = null;
        /// <summary>
        /// Guards the creation of Instance so that threads calling CInstance at the same moment get
        /// the same object.
        /// </summary>
        private static readonly object _lock = new object();     
        /// <summary>
        /// Parsed with double.Parse as the move target; Worker also compares positions with
        /// long.Parse(Pulse), so there it must be a whole number or a FormatException is thrown.
        /// </summary>
        private string pulse;
        public string Pulse
        {
            get { return pulse; }
            set { pulse = value; }
        }
        /// <summary>
        /// Divided by 1000 to give the card velocity, e.g. the default "1000" gives InterpoVel 1,
        /// and also used as the numerator of the acceleration and deceleration values.
        /// </summary>
        private string speed;
        public string Speed
        {
            get { return speed; }
            set { speed = value; }
        }
        /// <summary>
        /// Used as Speed / (Accel * 1000000); with the defaults 1000 / (0.01 * 1000000) = 1000 /
        /// 10000 = 0.1. An Accel of "0" divides by zero in double arithmetic and yields infinity
        /// rather than an exception.
        /// </summary>
        private string accel;
        public string Accel
        {
            get { return accel; }
            set { accel = value; }
        }
        private string decel;
        public string Decel
        {
            get { return decel; }
            set { decel = value; }
        }
        /// <summary>
        /// Not given a default by the constructor, so it stays null until set, and Worker's wait
        /// steps call double.Parse on it.
        /// </summary>
        private string delay;
        public string Delay
        {
            get { return delay; }
            set { delay = value; }
        }
        /// <summary>
        /// Used by the init, encoder, speed and position-clear calls; several other calls name card
        /// 0 directly instead.
        /// </summary>
        private uint cardNo;
        public uint CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }
        private uint axisNo;
        public uint AxisNo
        {
            get { return axisNo; }
            set { axisNo = value; }
        }
        /// <summary>
        /// Current step of Worker: 0 moves out to Pulse, 1 waits, 2 moves back to 0, 3 waits, then
        /// back to 0.
        /// </summary>
        private int state = 0;
        /// <summary>
        /// Counts 10 ms passes of Worker while it is in a waiting step; reset to 0 on every step
        /// change.
        /// </summary>
        private int TIMER = 0;
        private volatile bool ISEXIT = false;
        #endregion

        /// <summary>
        /// Sets the default move settings; Delay stays null and CardNo and AxisNo stay 0 until a
        /// caller assigns them.
        /// </summary>
        private MotionObject()
        {
            #region  Initial paramters
            Pulse = "160000";
            Speed = "1000";
            Accel = "0.01";
            Decel = "0.01";
            #endregion
        }

        /// <summary>
        /// 获取单例
        /// </summary>
        /// <returns></returns>
        public static MotionObject CInstance()
        {
            // Double-checked creation: the outer test skips the lock once the instance exists, and
            // the inner test stops a second thread that also saw null from creating another object
            // after the first one leaves the lock.
            if (Instance == null)
            {
                lock (_lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MotionObject();
                    }
                }
            }
            return Instance;
        }

        /// <summary>
        /// 打开运动控制卡
        /// </summary>
        /// <returns></returns>
        public string MotionBoardOpen()
        {
            // An empty string means success; any other value is a message for the caller, either a
            // no-card notice or the text of a caught exception, so callers test the string rather
            // than catch.
            string failStr = string.Empty;
            try
            {
                // The returned count of cards is only tested for zero; any nonzero count is
                // treated as success.
                ulong cardCount = MCN420.YK_board_init();
                if (cardCount == 0)
                {
                    failStr = "未检测到运动控制卡!";
                    return failStr;
                }
                return failStr;
            }
            catch (Exception e)
            {
                failStr = e.ToString();
                Console.WriteLine(e.ToString());
                return failStr;
            }
        }

        /// <summary>
        /// Device Initialize
        /// </summary>
        public string MotionBoardInit()
        {
            // failStr is never changed, so the method returns the empty string whenever the card
            // calls return without throwing.
            string failStr = string.Empty;
            //**********************设置加速度、振动等相关参数
            MCN420.Set_Ahead_Param paramAhead = new MCN420.Set_Ahead_Param();
            // The look-ahead block is filled here but sent only after YK_init_param, once for each
            // channel.
            paramAhead.InterpoStartVel = 0.1;
            paramAhead.InterpoVel = 0.6;
            paramAhead.InterpoAcc = 0.01; //加速度
            paramAhead.InterpJerkAcc = 0.0001;
            paramAhead.InterpoDec = 0.0002;
            paramAhead.InterpJerkDec = 0.00011;
            paramAhead.MaxAngVel = 0.01;
            paramAhead.STFlag = 0;
            //**********************初始化参数
            MCN420.Init_Param param = new MCN420.Init_Param();
            // Per-axis arrays hold 8 entries, the handwheel arrays 4 and the input-invert array
            // 32; each must exist before the loops below index into it.
            param.iAxisSLMTP = new double[8];
            param.iAxisSLMTN = new double[8];
            param.iEncRatio = new double[8];
            param.iCommadRatio = new double[8];
            param.iStopMotion = new uint[8];
            param.AxisPulseOutMode = new uint[8];
            param.AxisEncodeInMode = new uint[8];
            param.AxisAlmInPutEnable = new uint[8];
            param.AxisAlmInPutSelect = new uint[8];
            param.AxisPLimitInPutEnable = new uint[8];
            param.AxisPLimitInPutSelect = new uint[8];
            param.AxisNLimitInPutEnable = new uint[8];
            param.AxisNLimitInPutSelect = new uint[8];
            param.AxisSoftPLimitEnable = new uint[8];
            param.AxisSoftNLimitEnable = new uint[8];
            param.AxisHomeInPutEnable = new uint[8];
            param.AxisHomeInPutSelect = new uint[8];
            param.AxisHandSelectEnable = new uint[8];
            param.AxisHandInputSelect = new uint[8];
            param.HandWheelRatioEnable = new uint[4];
            param.HandWheelRatioInputSelect = new uint[4];
            param.InputInvertBit = new byte[32];
            int i = 0;

            // Axes 0 to 3 are assigned channel 0 and axes 4 to 7 channel 1, but Channel is a
            // single field, so after the loop it holds 1, the value written for axis 7.
            for (i = 0; i < 8; i++)
            {
                param.CmdNum = 0; //指令号：针对框架规范（此参数用于对初始化指令打包或者拆包）!!!!!!!!!!!!!!!
                if (i < 4)
                    param.Channel = 0; //对应通道
                else
                    param.Channel = 1;
                // Soft limits of plus and minus 999999999.99 are set and then enabled below, so
                // they act only at extreme positions.
                param.iAxisSLMTP[i] = 999999999.99;
                param.iAxisSLMTN[i] = -999999999.99;
                param.iEncRatio[i] = 1;
                param.iCommadRatio[i] = 1;
                param.iStopMotion[i] = 0;
                param.AxisPulseOutMode[i] = 0x0C;//指令脉冲方向双脉冲输出
                param.AxisEncodeInMode[i] = 0x00;//编码器方向双脉冲输入
                param.AxisAlmInPutEnable[i] = 0;
                param.AxisAlmInPutSelect[i] = (uint)MCN420.EnumMCN420DI.SINGLE_AXIS_INPUT_ALM;
                param.AxisPLimitInPutEnable[i] = 0;
                param.AxisPLimitInPutSelect[i] = (uint)MCN420.EnumMCN420DI.SINGLE_AXIS_PLUS_LMT;
                param.AxisNLimitInPutEnable[i] = 0;
                param.AxisNLimitInPutSelect[i] = (uint)MCN420.EnumMCN420DI.SINGLE_AXIS_MINUS_LMT;
                param.AxisSoftPLimitEnable[i] = 1;
                param.AxisSoftNLimitEnable[i] = 1;
                param.AxisHomeInPutEnable[i] = 1;
                param.AxisHomeInPutSelect[i] = (uint)MCN420.EnumMCN420DI.SINGLE_AXIS_HOME;
                param.AxisHandSelectEnable[i] = 0;
                param.AxisHandInputSelect[i] = (uint)MCN420.EnumMCN420DI.MANUAL_ENABLE;
            }
            for (i = 0; i < 4; i++)
            {
                param.HandWheelRatioEnable[i] = 0;
                param.HandWheelRatioInputSelect[i] = (uint)MCN420.EnumMCN420DI.HAND1_MULTIPLE_X1;
            }
            param.EmgInPutEnable = 0;
            param.EmgInPutSelect = 0;
            // Every byte is set to 0xff, which by the comment below sets every bit and so inverts
            // all 32 input groups.
            for (i = 0; i < 32; i++)
            {
                param.InputInvertBit[i] = 0xff; //输入信号取反 （相应位为1取反，为0不取反）0-31
            }
            //插补指令速度 初始化                                     
            param.InterpoVel = 0;
            // All interpolation motion values in the init block are zero; the nonzero velocity and
            // acceleration values reach the card through the look-ahead block instead.
            param.InterpoStartVel = 0;
            param.InterpoEndVel = 0;
            param.InterpoAcc = 0;
            param.InterpoDec = 0;
            param.InterpJerkAcc = 0;
            param.InterpJerkDec = 0;
            param.InterpoAccTime = 0;
            param.InterpoDecTime = 0;
            param.InterpoType = (uint)MCN420.EnumMCN420InterpType.BufferMode; //*************插补方式**********************
            param.InterpoMaxAng = 0.01;
            //**********************执行初始化
            MCN420.YK_init_param(CardNo, ref param);
            // The same look-ahead struct is sent twice with only Channel changed, so both channels
            // receive identical values.
            paramAhead.Channel = 0;
            MCN420.YK_set_ahead(CardNo, ref paramAhead);
            paramAhead.Channel = 1;
            MCN420.YK_set_ahead(CardNo, ref paramAhead);
            return failStr;
        }
        /// <summary>
        /// Generate Par
        /// </summary>
        /// <returns></returns>
        public MCN420.Init_Param GenerateInitParam()
        {
            // Builds an init block with different input choices from MotionBoardInit (differential
            // encoder mode, alarm and hardware limits enabled, soft limits disabled, InterpoType
            // 0) and returns it to the caller without sending it to the card.
            MCN420.Init_Param param = new MCN420.Init_Param();
            param.iAxisSLMTP = new double[8];
            param.iAxisSLMTN = new double[8];
            param.iEncRatio = new double[8];
            // The values given in these array initializers are written again with the same values
            // by the loop below.
            param.iCommadRatio = new double[8]{ 1, 1, 1, 1, 1, 1, 1, 1 };
            param.iStopMotion = new uint[8];
            param.AxisPulseOutMode = new uint[8] { 0x0C, 0x0C, 0x0C, 0x0C, 0x0C, 0x0C, 0x0C, 0x0C };
            param.AxisEncodeInMode = new uint[8];
            param.AxisAlmInPutEnable = new uint[8];
            param.AxisAlmInPutSelect = new uint[8];
            param.AxisPLimitInPutEnable = new uint[8];
            param.AxisPLimitInPutSelect = new uint[8];
            param.AxisNLimitInPutEnable = new uint[8];
            param.AxisNLimitInPutSelect = new uint[8];
            param.AxisSoftPLimitEnable = new uint[8];
            param.AxisSoftNLimitEnable = new uint[8];
            param.AxisHomeInPutEnable = new uint[8];
            param.AxisHomeInPutSelect = new uint[8];
            param.AxisHandSelectEnable = new uint[8];
            param.AxisHandInputSelect = new uint[8];
            param.HandWheelRatioEnable = new uint[4];
            param.HandWheelRatioInputSelect = new uint[4];
            param.InputInvertBit = new byte[32];
            // CmdNum is set once here, outside the loop, whereas MotionBoardInit sets it on every
            // pass.
            param.CmdNum = 0; //指令号：针对框架规范（此参数用于对初始化指令打包或者拆包）!!!!!!!!!!!!!!!
            int i = 0;
            for (i = 0; i < 8; i++)
            {
                if (i < 4)
                    param.Channel = 0; //对应通道
                else
                    param.Channel = 1;
                param.iAxisSLMTP[i] = 999999999.99;
                param.iAxisSLMTN[i] = -999999999.99;
                param.iEncRatio[i] = 1;
                param.iCommadRatio[i] = 1;
                param.iStopMotion[i] = 1;
                param.AxisPulseOutMode[i] = 0x0C;//指令脉冲方向双脉冲输出
                param.AxisEncodeInMode[i] = 0x04;//编码器差分输入
                param.AxisAlmInPutEnable[i] = 1;
                param.AxisAlmInPutSelect[i] = (uint)MCN420.EnumMCN420DI.DI104;
                param.AxisPLimitInPutEnable[i] = 1;
                param.AxisPLimitInPutSelect[i] = (uint)MCN420.EnumMCN420DI.DI100;
                param.AxisNLimitInPutEnable[i] = 1;
                param.AxisNLimitInPutSelect[i] = (uint)MCN420.EnumMCN420DI.DI104;
                param.AxisSoftPLimitEnable[i] = 0;
                param.AxisSoftNLimitEnable[i] = 0;
                param.AxisHomeInPutEnable[i] = 1;
                param.AxisHomeInPutSelect[i] = (uint)MCN420.EnumMCN420DI.DI96;
                param.AxisHandSelectEnable[i] = 0;
                param.AxisHandInputSelect[i] = (uint)MCN420.EnumMCN420DI.DI105;
            }
            for (i = 0; i < 4; i++)
            {
                param.HandWheelRatioEnable[i] = 0;
                param.HandWheelRatioInputSelect[i] = (uint)MCN420.EnumMCN420DI.DI106;
            }

            for (i = 0; i < 32; i++)
            {
                param.InputInvertBit[i] = 0xff; //输入信号取反 （相应位为1取反，为0不取反）0-31
            }
            param.EmgInPutEnable = 0;
            param.EmgInPutSelect = 0;
            //插补指令速度 初始化                                     
            param.InterpoVel = 0;
            param.InterpoStartVel = 0;
            param.InterpoEndVel = 0;
            param.InterpoAcc = 0;
            param.InterpoDec = 0;
            param.InterpJerkAcc = 0;
            param.InterpJerkDec = 0;
            param.InterpoAccTime = 0;
            param.InterpoDecTime = 0;
            param.InterpoType = 0; //*************插补方式**********************
            param.InterpoMaxAng = 0;
            return param;
        }
        #region Basic Function
        /// <summary>
        /// Closes the card opened by MotionBoardOpen; no instance field is reset.
        /// </summary>
        public void MotionBoardClose()
        {
            MCN420.YK_board_close();
        }


        /// <summary>
        /// Sets the encoder input mode on CardNo and AxisNo, then sends one move for axis 0 on
        /// channel 0 of card 0. With the defaults the target is 160000, InterpoVel 1, InterpoAcc
        /// and InterpoDec 0.1.
        /// </summary>
        public void SingleAxisMotion()
        {
            try
            {
                MCN420.YK_set_encoder_counter_inmode(CardNo, AxisNo, 1);
                MCN420.Single_Req_Param singleParam = new MCN420.Single_Req_Param();
                singleParam.CmdNum = 0;
                singleParam.Channel = 0;
                singleParam.nAxis = 0; //第0轴
                singleParam.STFlag = 0; //带前瞻 首段 
                singleParam.ParaType = 1; //绝对位置
                singleParam.PosType = 0;
                // All the parsing happens before YK_pmove, so a bad setting string throws before
                // any move is sent but after the encoder mode call has run.
                singleParam.AxisPos = double.Parse(Pulse); //距离
                singleParam.InterpoVel = double.Parse(Speed) / 1000;
                singleParam.InterpoStartVel = 0; //起始速度
                singleParam.InterpoEndVel = 0; //终止速度
                singleParam.InterpoAcc = double.Parse(Speed) / (double.Parse(Accel) * 1000000);//加速度
                singleParam.InterpoDec = double.Parse(Speed) / (double.Parse(Decel) * 1000000); //减速度
                MCN420.YK_pmove(0, ref singleParam);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Resets the shared step, counter and exit flag before starting, so each run begins with
        /// the outward move even after StopMotion.
        /// </summary>
        public void RepeatMotion()
        {
            state = 0;
            TIMER = 0;
            ISEXIT = false;

            // Each call starts a new thread; a second call while one runs gives two loops sharing
            // state, TIMER and ISEXIT.
            Thread workThread = new Thread(Worker);
            // A foreground thread keeps the process alive until the loop ends, which happens when
            // ISEXIT is set.
            workThread.IsBackground = false;
            workThread.Start();
        }


        /// <summary>
        /// Runs on the thread started by RepeatMotion and reads the settings afresh on every pass,
        /// so changes to Pulse, Speed, Accel, Decel or Delay take effect on the next pass.
        /// </summary>
        private void Worker()
        {
            // ISEXIT is volatile so a StopMotion from another thread is seen on the next pass; it is
            // the only shown writer that ends this loop.
            while (!ISEXIT)
            {

                switch (state)
                {
                    // The move is sent again on every pass while in this step, and the step ends
                    // only when the commanded position reads exactly the target, e.g. exactly
                    // 160000 for the default Pulse.
                    case 0:
                        MCN420.Single_Req_Param singleParam = new MCN420.Single_Req_Param();
                        singleParam.CmdNum = 0;
                        singleParam.Channel = 0;
                        singleParam.nAxis = 0; //第0轴
                        singleParam.STFlag = 1; //单段 
                        singleParam.ParaType = 0; //绝对位置
                        singleParam.PosType = 1;
                        singleParam.AxisPos = double.Parse(Pulse); //距离
                        singleParam.InterpoVel = double.Parse(Speed) / 1000;
                        singleParam.InterpoStartVel = 0; //起始速度
                        singleParam.InterpoEndVel = 0; //终止速度
                        singleParam.InterpoAcc = double.Parse(Speed) / (double.Parse(Accel) * 1000000); //加速度
                        singleParam.InterpoDec = double.Parse(Speed) / (double.Parse(Decel) * 1000000); //减速度
                        singleParam.InterpJerkAcc = 0.01;
                        singleParam.InterpJerkDec = 0.01;
                        MCN420.YK_pmove(0, ref singleParam);


                        // The position is compared with the parsed whole-number Pulse, so the step
                        // advances only on an exact match.
                        if (MCN420.YK_get_current_position(0, 0) == long.Parse(Pulse))
                        {
                            TIMER = 0;
                            state = 1;
                        }
                        break;
                    case 1:
                        TIMER++;
                        // Each pass sleeps 10 ms, so a count of 10 * Delay approximates Delay
                        // tenths of a second, e.g. Delay "1.5" waits 15 passes, about 150 ms plus
                        // loop time; a Delay of 0 or one whose tenfold is not whole ends the pause
                        // on the first pass that reaches it.
                        if (TIMER >= 10 * double.Parse(Delay))
                        {
                            state = 2;
                            TIMER = 0;
                        }
                        break;
                    // Mirrors step 0 with a target of 0, again sending the move every pass until
                    // the commanded position reads exactly 0.
                    case 2:
                        // Reuses the variable declared in case 0, as all cases of one switch share
                        // a scope; a new struct is still made so no field from the outward move
                        // carries over.
                        singleParam = new MCN420.Single_Req_Param();
                        singleParam.CmdNum = 0;
                        singleParam.Channel = 0;
                        singleParam.nAxis = 0; //第0轴
                        singleParam.STFlag = 1; //单段 
                        singleParam.ParaType = 0; //绝对位置
                        singleParam.PosType = 1;
                        singleParam.AxisPos = 0;  //距离
                        singleParam.InterpoVel = double.Parse(Speed) / 1000;
                        singleParam.InterpoStartVel = 0; //起始速度
                        singleParam.InterpoEndVel = 0; //终止速度
                        singleParam.InterpoAcc = double.Parse(Speed) / (double.Parse(Accel) * 1000000); //加速度
                        singleParam.InterpoDec = double.Parse(Speed) / (double.Parse(Decel) * 1000000); //减速度
                        singleParam.InterpJerkAcc = 0.01;
                        singleParam.InterpJerkDec = 0.01;
                        MCN420.YK_pmove(0, ref singleParam);
                        if (MCN420.YK_get_current_position(0, 0) == 0)
                        {
                            TIMER = 0;
                            state = 3;
                        }
                        break;
                    // The second wait returns to step 0, so out-wait-back-wait repeats until
                    // ISEXIT is set.
                    case 3:
                        TIMER++;
                        if (TIMER >= 10*double.Parse(Delay))
                        {
                            state = 0;
                            TIMER = 0;
                        }
                        break;
                }

                // Paces both the position polling and the TIMER count, so each count in a wait
                // step is one pass of at least 10 ms.
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// 获得当前与反馈位置
        /// </summary>
        /// <param name="axis_cur_pos"></param>
        /// <param name="axis_fb_pos"></param>
        public void GetAxisPosition(ref double axis_cur_pos, ref double axis_fb_pos)
        {
            // Reads card 0, axis 0 whatever CardNo and AxisNo hold; the first value is the
            // commanded position, the second the encoder position.
            axis_cur_pos = MCN420.YK_get_current_position(0, 0);
            axis_fb_pos = MCN420.YK_get_encoder_position(0, 0);
        }

        /// <summary>
        /// 获得当前与反馈速度
        /// </summary>
        /// <param name="axis_cur_speed"></param>
        /// <param name="axis_fb_speed"></param>
        public void GetAxisSpeed(ref double axis_cur_speed, ref double axis_fb_speed)
        {
            // Uses CardNo and AxisNo; the feedback speed is always returned as 0.
            axis_cur_speed = MCN420.YK_get_current_speed(CardNo, (int)AxisNo);
            axis_fb_speed = 0;
        }

        /// <summary>
        /// Zeroes the commanded and encoder positions of the selected axis, then clears its alarm
        /// after a 20 ms pause.
        /// </summary>
        public void ClearAxisPos()
        {
            int ret = 0;
            ret = MCN420.YK_set_command_position(CardNo, AxisNo, 0.0);
            ret = MCN420.YK_set_encoder_position(CardNo, AxisNo, 0);
            // ret holds the result of the encoder call at this point, and only a nonzero value
            // there raises the exception.
            if (ret != 0)
                throw (new Exception("位置清零出现错误！"));
            Thread.Sleep(20);
            // The alarm-clear call is issued twice in a row with the same arguments.
            ret = MCN420.YK_remove_axis_alm(CardNo, (int)AxisNo);
            ret = MCN420.YK_remove_axis_alm(CardNo, (int)AxisNo);
        }

        /// <summary>
        /// Setting ISEXIT first lets Worker leave its loop at its next check instead of sending
        /// further moves; axes 0 to 3 of card 0 are then stopped.
        /// </summary>
        public void StopMotion()
        {
            ISEXIT = true;
            for (int i = 0; i < 4; i++)
            {
                MCN420.YK_stop_one_axis(0, (uint)i, 0);
            }
            // Waits 100 ms after the stop calls before clearing the alarms on axes 0 to 3.
            Thread.Sleep(100);
            MCN420.YK_remove_axis_alm(0, 0);
            MCN420.YK_remove_axis_alm(0, 1);
            MCN420.YK_remove_axis_alm(0, 2);
            MCN420.YK_remove_axis_alm(0, 3);
        }

        /// <summary>
        /// Zeroes the commanded position of axes 0 to 2 on card 0 and writes 0 to outputs 3, 10 and
        /// 11.
        /// </summary>
        public void ClearMotion()
        {
            MCN420.YK_set_command_position(0, 0, 0);
            MCN420.YK_set_command_position(0, 1, 0);
            MCN420.YK_set_command_position(0, 2, 0);

            MCN420.YK_write_outbit(0, 3, 0);
            MCN420.YK_write_outbit(0, 10, 0);
            MCN420.YK_write_outbit(0, 11, 0);
        }

        public void SetOutput(ushort output)
        {
            // Only the given output is set to 1; every pass reads one of outputs 0 to 31 and
            // prints an input byte read for that index.
            for (int i = 0;i<32;i++)
            {
                // Outputs other than the chosen one are not written, so any output set on earlier
                // calls stays on; a value above 31 matches no index and writes nothing.
                if (i == output)
                    MCN420.YK_write_outbit(0, (uint)i, 1);
                MCN420.YK_read_outbit(0, i);
                MCN420.YK_read_inbit(0, i);
                Console.WriteLine(MCN420.YK_read_inbyte(0, i));
            }
        }
        #endregion

    }
}
