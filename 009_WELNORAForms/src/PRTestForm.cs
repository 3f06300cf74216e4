namespace WELNORA.Forms
{
    /// <summary>
    /// 定位精度测试 window of the test rig; the same window as DRTestForm for now.
    /// </summary>
    public class PRTestForm : DRTestForm
    {
        public PRTestForm(string title, bool flag) : base(title, flag)
        {
            this.Name = "PRTestForm";
        }
    }
}
