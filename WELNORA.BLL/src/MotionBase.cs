/*
 * Reads axis 0 of card 0 on the motion card through MCN420 calls for servo tests. ServoLib returns
 * the readings, and Lib holds the sample count that both share. ServoLib.GetEncoderPosition raises
 * that count before each read, so a caller resets Lib.GetInstance().sampledPoints at the start of
 * each new run.
 */
using WELNORA.Motion;

namespace WELNORA.BLL
{
    /// <summary>
    /// 伺服测试的数据源：读运动控制卡第 0 卡第 0 轴的位置。
    /// </summary>
    public static class MotionBase
    {
        public class Lib
        {
            /// <summary>
            /// The single Lib is created when the class is first used, so every GetInstance caller
            /// shares one counter.
            /// </summary>
            private static readonly Lib Instance = new Lib();

            /// <summary>
            /// 本次测试已采样的点数：ServoLib 每读一次编码器位置加 1，开始新测试前清 0。
            /// </summary>
            public double sampledPoints;

            public static Lib GetInstance()
            {
                return Instance;
            }
        }

        public class ServoLib
        {
            private static readonly ServoLib Instance = new ServoLib();

            public static ServoLib GetInstance()
            {
                return Instance;
            }

            /// <summary>
            /// 位置误差 = 指令位置 - 编码器位置（脉冲）。
            /// </summary>
            public double GetPositionError()
            {
                return MCN420.YK_get_current_position(0, 0) - MCN420.YK_get_encoder_position(0, 0);
            }

            public double GetEncoderPosition()
            {
                Lib.GetInstance().sampledPoints++;
                return MCN420.YK_get_encoder_position(0, 0);
            }
        }
    }
}
