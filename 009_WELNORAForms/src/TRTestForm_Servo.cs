namespace WELNORA.Forms
{
    /// <summary>
    /// 转矩输出测试 window of the test rig; the same window as DRTestForm for now.
    /// </summary>
    public class TRTestForm_Servo : DRTestForm
    {
        public TRTestForm_Servo(string title, bool flag) : base(title, flag)
        {
            this.Name = "TRTestForm_Servo";
        }
    }
}
