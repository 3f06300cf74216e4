using System;
using System.Linq;

namespace WELNORA.Forms
{
    /// <summary>
    /// 转矩输出测试 window of the test rig: DRTestForm with both ramps taking the given time; the
    /// result is how far the speed feedback fell behind the given speed (the torque holding it).
    /// </summary>
    public class TRTestForm_Servo : DRTestForm
    {
        public TRTestForm_Servo(string title, bool flag) : base(title, flag)
        {
            this.Name = "TRTestForm_Servo";
            this.label3.Text = "加减速时间(s)";
        }

        protected override void Move(double pulse, double speed, double time)
        {
            card.PosMoveStart(time, time, speed, pulse);
            card.WaitMotionStop();
        }

        protected override string Result(double[] curve)
        {
            return string.Format("速度误差：最大 {0}，平均 {1:F2}", curve.Select(Math.Abs).DefaultIfEmpty().Max(), curve.Select(Math.Abs).DefaultIfEmpty().Average());
        }
    }
}
