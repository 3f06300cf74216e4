using System.Threading;

namespace WELNORA.Forms
{
    /// <summary>
    /// 定位精度测试 window of the test rig: DRTestForm with both ramps taking the given time; 100 ms
    /// after the move the result is the command position less the encoder position on the card.
    /// </summary>
    public class PRTestForm : DRTestForm
    {
        private double error;

        public PRTestForm(string title, bool flag) : base(title, flag)
        {
            this.Name = "PRTestForm";
            this.label3.Text = "加减速时间(s)";
        }

        protected override void Move(double pulse, double speed, double time)
        {
            card.PosMoveStart(time, time, speed, pulse);
            card.WaitMotionStop();
            Thread.Sleep(100);
            error = card.GetCurrentPos() - card.GetEncoder1Pos();
        }

        protected override string Result(double[] curve)
        {
            return string.Format("定位误差：{0} 个脉冲（指令位置 - 编码器位置）", error);
        }
    }
}
