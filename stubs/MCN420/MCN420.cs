// Stand-in for the MCN420 motion control card API (the YK_* calls of the card's driver DLL), which
// needs the card itself. It keeps per-axis positions: a move ramps the command position up at its
// acceleration to its speed (InterpoAcc, InterpoDec, InterpoVel: pulses per ms and per ms²) and down
// to stop at its target, reads return it, stop stops it at once. The encoder follows the command
// position 2 ms late. Digital outputs are remembered; inputs read 0.
// The rig's axis (card 0, axis 0) sends its pulses to the servo drive: each move and stop of it is
// written to welnora-rig-move.txt in the temp folder (Path.GetTempPath(), so TMPDIR), which the drive
// stand-in (stubs/Drive) reads for its rig frames: "start from to speed acc dec", start in UTC ticks,
// from and to in pulses counted from where the last pmove or vmove began. YK_board_init removes it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace WELNORA.Motion
{
    public static class MCN420
    {
        public struct Init_Param
        {
            public uint CmdNum;
            public uint Channel;
            public double[] iAxisSLMTP;
            public double[] iAxisSLMTN;
            public double[] iEncRatio;
            public double[] iCommadRatio;
            public uint[] iStopMotion;
            public uint[] AxisPulseOutMode;
            public uint[] AxisEncodeInMode;
            public uint[] AxisAlmInPutEnable;
            public uint[] AxisAlmInPutSelect;
            public uint[] AxisPLimitInPutEnable;
            public uint[] AxisPLimitInPutSelect;
            public uint[] AxisNLimitInPutEnable;
            public uint[] AxisNLimitInPutSelect;
            public uint[] AxisSoftPLimitEnable;
            public uint[] AxisSoftNLimitEnable;
            public uint[] AxisHomeInPutEnable;
            public uint[] AxisHomeInPutSelect;
            public uint[] AxisHandSelectEnable;
            public uint[] AxisHandInputSelect;
            public uint[] HandWheelRatioEnable;
            public uint[] HandWheelRatioInputSelect;
            public byte[] InputInvertBit;
            public uint EmgInPutEnable;
            public uint EmgInPutSelect;
            public double InterpoVel;
            public double InterpoStartVel;
            public double InterpoEndVel;
            public double InterpoAcc;
            public double InterpoDec;
            public double InterpJerkAcc;
            public double InterpJerkDec;
            public double InterpoAccTime;
            public double InterpoDecTime;
            public uint InterpoType;
            public double InterpoMaxAng;
        }

        public struct Set_Ahead_Param
        {
            public uint Channel;
            public uint STFlag;
            public double InterpoStartVel;
            public double InterpoVel;
            public double InterpoAcc;
            public double InterpJerkAcc;
            public double InterpoDec;
            public double InterpJerkDec;
            public double MaxAngVel;
        }

        public struct Single_Req_Param
        {
            public uint CmdNum;
            public uint Channel;
            public uint nAxis;
            public uint STFlag;
            /// <summary>0: absolute, 1: relative.</summary>
            public uint ParaType;
            public uint PosType;
            public double AxisPos;
            public double InterpoVel;
            public double InterpoStartVel;
            public double InterpoEndVel;
            public double InterpoAcc;
            public double InterpoDec;
            public double InterpJerkAcc;
            public double InterpJerkDec;
        }

        public struct Jog_Req_Param
        {
            public uint CmdNum;
            public uint Channel;
            public uint nAxis;
            public uint STFlag;
            public uint ParaType;
            /// <summary>1: positive, -1: negative.</summary>
            public int Dir;
            public double InterpoVel;
            public double InterpoStartVel;
            public double InterpoEndVel;
            public double InterpoAcc;
            public double InterpoDec;
            public double InterpJerkAcc;
            public double InterpJerkDec;
        }

        public enum EnumMCN420DI
        {
            SINGLE_AXIS_INPUT_ALM,
            SINGLE_AXIS_PLUS_LMT,
            SINGLE_AXIS_MINUS_LMT,
            SINGLE_AXIS_HOME,
            MANUAL_ENABLE,
            HAND1_MULTIPLE_X1,
            DI96 = 96,
            DI100 = 100,
            DI104 = 104,
            DI105 = 105,
            DI106 = 106
        }

        public enum EnumMCN420InterpType
        {
            BufferMode
        }

        private const double EncoderLagMs = 2;
        private static readonly string RigMove = Path.Combine(Path.GetTempPath(), "welnora-rig-move.txt");

        /// <summary>
        /// Pulses travelled ms milliseconds into a move of distance pulses: up at acc to speed, down
        /// at dec to stop at the distance (per ms, per ms²); a ramp without a rate is a step. The
        /// drive stand-in (stubs/Drive) computes its rig frames with it.
        /// </summary>
        public static double Travel(double ms, double distance, double speed, double acc, double dec)
        {
            double ka = acc > 0 ? 1 / acc : 0, kd = dec > 0 ? 1 / dec : 0;
            double v = ka + kd > 0 ? Math.Min(speed, Math.Sqrt(2 * distance / (ka + kd))) : speed;
            double ta = v * ka, td = v * kd, end = ta + td + (distance - v * (ta + td) / 2) / v;
            if (ms <= 0)
                return 0;
            if (ms < ta)
                return ms * ms / (2 * ka);
            if (ms < end - td)
                return v * (ms - ta / 2);
            return ms < end ? distance - (end - ms) * (end - ms) / (2 * kd) : distance;
        }

        private class Axis
        {
            public double Start;
            public double Target;
            public double Speed;
            public double Acc;
            public double Dec;
            public int Dir;
            public bool Moving;
            public double EncoderOffset;
            /// <summary>The rig's axis, and where its last pmove or vmove began.</summary>
            public bool Rig;
            public double Origin;
            public readonly Stopwatch Clock = new Stopwatch();

            /// <summary>Command position ms milliseconds after the move started.</summary>
            public double At(double ms)
            {
                if (!Moving)
                    return Start;
                double travelled = Travel(ms, Math.Abs(Target - Start), Speed, Acc, Dec);
                return Math.Abs(Target - Start) <= travelled ? Target : Start + Dir * travelled;
            }

            public double Command
            {
                get
                {
                    double pos = At(Clock.Elapsed.TotalMilliseconds);
                    if (Moving && pos == Target)
                    {
                        Start = Target;
                        Moving = false;
                    }
                    return pos;
                }
            }

            public double Encoder
            {
                get { return At(Clock.Elapsed.TotalMilliseconds - EncoderLagMs) + EncoderOffset; }
            }

            public void Move(double target, double speed, double acc, double dec)
            {
                Start = Command;
                Target = target;
                Dir = Math.Sign(target - Start);
                Speed = Math.Abs(speed);
                Acc = acc;
                Dec = dec;
                Moving = Speed > 0 && target != Start;
                if (!Moving)
                    Start = target;
                Clock.Restart();
                Publish();
            }

            public void Stop()
            {
                bool moving = Moving;
                Start = Command;
                Moving = false;
                if (moving)
                    Publish();
            }

            /// <summary>Tells the drive stand-in the rig's move (replacing the file whole).</summary>
            private void Publish()
            {
                if (!Rig)
                    return;
                double[] move = { DateTime.UtcNow.Ticks, Start - Origin, (Moving ? Target : Start) - Origin, Speed, Acc, Dec };
                File.WriteAllText(RigMove + ".new", string.Join(" ", move.Select(x => x.ToString("R", CultureInfo.InvariantCulture))));
                if (File.Exists(RigMove))
                    File.Replace(RigMove + ".new", RigMove, null);
                else
                    File.Move(RigMove + ".new", RigMove);
            }
        }

        private static readonly Dictionary<long, Axis> Axes = new Dictionary<long, Axis>();
        private static readonly Dictionary<long, uint> Outputs = new Dictionary<long, uint>();
        private static readonly Dictionary<long, uint[]> Compares = new Dictionary<long, uint[]>();

        private static Axis Get(uint cardNo, long axis)
        {
            long key = (long)cardNo << 32 | (uint)axis;
            if (!Axes.TryGetValue(key, out Axis a))
                Axes[key] = a = new Axis { Rig = key == 0 };
            return a;
        }

        /// <summary>Number of cards found: one. The rig's axis has not moved yet.</summary>
        public static uint YK_board_init()
        {
            File.Delete(RigMove);
            return 1;
        }

        public static uint YK_board_close()
        {
            return 0;
        }

        public static int YK_init_param(uint cardNo, ref Init_Param param)
        {
            return 0;
        }

        public static int YK_set_ahead(uint cardNo, ref Set_Ahead_Param param)
        {
            return 0;
        }

        public static int YK_set_encoder_counter_inmode(uint cardNo, uint axis, uint mode)
        {
            return 0;
        }

        /// <summary>Refused (-1) while the axis is still moving.</summary>
        public static int YK_pmove(uint cardNo, ref Single_Req_Param param)
        {
            lock (Axes)
            {
                Axis a = Get(cardNo, param.nAxis);
                if (a.Moving && a.Command != a.Target)
                    return -1;
                a.Origin = a.Command;
                a.Move(param.ParaType == 0 ? param.AxisPos : a.Command + param.AxisPos, param.InterpoVel, param.InterpoAcc, param.InterpoDec);
                return 0;
            }
        }

        public static int YK_vmove(uint cardNo, ref Jog_Req_Param param)
        {
            lock (Axes)
            {
                Axis a = Get(cardNo, param.nAxis);
                if (a.Moving && a.Command != a.Target)
                    return -1;
                a.Origin = a.Command;
                a.Move(param.Dir < 0 ? double.NegativeInfinity : double.PositiveInfinity, param.InterpoVel, param.InterpoAcc, param.InterpoDec);
                return 0;
            }
        }

        /// <summary>Sends the moving axis to a new target.</summary>
        public static int YK_change_position(uint cardNo, uint axis, uint option, int pos)
        {
            lock (Axes)
            {
                Axis a = Get(cardNo, axis);
                if (a.Moving)
                    a.Move(pos, a.Speed, a.Acc, a.Dec);
                return 0;
            }
        }

        /// <summary>option 0: decelerating stop, 1: emergency stop; both stop at once here.</summary>
        public static int YK_stop_one_axis(uint cardNo, uint axis, uint option)
        {
            lock (Axes)
            {
                Get(cardNo, axis).Stop();
                return 0;
            }
        }

        /// <summary>0 while the axis moves, 1 when it is done.</summary>
        public static int YK_check_done(uint cardNo, int axis)
        {
            lock (Axes)
            {
                Axis a = Get(cardNo, axis);
                return a.Moving && a.Command != a.Target ? 0 : 1;
            }
        }

        public static double YK_get_current_position(uint cardNo, int axis)
        {
            lock (Axes)
                return Get(cardNo, axis).Command;
        }

        public static double YK_get_command_position(uint cardNo, int axis)
        {
            return YK_get_current_position(cardNo, axis);
        }

        public static double YK_get_encoder_position(uint cardNo, int axis)
        {
            lock (Axes)
                return Get(cardNo, axis).Encoder;
        }

        public static double YK_get_current_speed(uint cardNo, int axis)
        {
            lock (Axes)
            {
                Axis a = Get(cardNo, axis);
                return a.Moving && a.Command != a.Target ? a.Dir * a.Speed : 0;
            }
        }

        /// <summary>Sets the command position; the encoder keeps its reading.</summary>
        public static int YK_set_command_position(uint cardNo, uint axis, double pos)
        {
            lock (Axes)
            {
                Axis a = Get(cardNo, axis);
                a.Stop();
                a.EncoderOffset += a.Start - pos;
                a.Start = pos;
                return 0;
            }
        }

        public static int YK_set_encoder_position(uint cardNo, uint axis, int pos)
        {
            lock (Axes)
            {
                Axis a = Get(cardNo, axis);
                a.EncoderOffset += pos - a.Encoder;
                return 0;
            }
        }

        public static int YK_remove_axis_alm(uint cardNo, int axis)
        {
            return 0;
        }

        public static int YK_get_axis_alm_status(uint cardNo, int axis)
        {
            return 0;
        }

        public static int YK_write_outbit(uint cardNo, uint bit, uint value)
        {
            lock (Outputs)
                Outputs[(long)cardNo << 32 | bit] = value;
            return 0;
        }

        public static int YK_read_outbit(uint cardNo, int bit)
        {
            lock (Outputs)
                return Outputs.TryGetValue((long)cardNo << 32 | (uint)bit, out uint value) ? (int)value : 0;
        }

        public static int YK_read_inbit(uint cardNo, int bit)
        {
            return 0;
        }

        public static int YK_read_inbyte(uint cardNo, int index)
        {
            return 0;
        }

        /// <summary>
        /// Compare unit settings, per card and unit: {axis, point count, point interval}.
        /// </summary>
        private static uint[] Compare(uint cardNo, long hcmp)
        {
            long key = (long)cardNo << 32 | (uint)hcmp;
            if (!Compares.TryGetValue(key, out uint[] c))
                Compares[key] = c = new uint[3];
            return c;
        }

        public static int YK_hcmp_1d_set_config(uint cardNo, uint hcmp, uint axis, uint source, uint logic, uint width)
        {
            lock (Compares)
                Compare(cardNo, hcmp)[0] = axis;
            return 0;
        }

        public static int YK_hcmp_1d_set_mode(uint cardNo, uint hcmp, uint mode)
        {
            return 0;
        }

        public static int YK_hcmp_1d_clear_point(uint cardNo, uint hcmp)
        {
            lock (Compares)
                Compare(cardNo, hcmp)[2] = 0;
            return 0;
        }

        public static int YK_hcmp_1d_set_liner(uint cardNo, uint hcmp, int num, uint width)
        {
            lock (Compares)
                Compare(cardNo, hcmp)[1] = (uint)num;
            return 0;
        }

        public static int YK_hcmp_1d_add_point(uint cardNo, uint hcmp, uint pos)
        {
            lock (Compares)
                Compare(cardNo, hcmp)[2] = pos;
            return 0;
        }

        /// <summary>A point is passed every interval pulses of the compare axis.</summary>
        public static int YK_hcmp_1d_get_current_state(uint cardNo, int hcmp, ref int remained, ref int current, ref int done)
        {
            uint[] c;
            lock (Compares)
                c = Compare(cardNo, hcmp);
            double pos = Math.Abs(YK_get_current_position(cardNo, (int)c[0]));
            done = c[2] == 0 ? 0 : (int)Math.Min(c[1], Math.Floor(pos / c[2]));
            current = done;
            remained = (int)c[1] - done;
            return 0;
        }
    }
}
