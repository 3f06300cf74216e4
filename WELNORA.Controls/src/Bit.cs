namespace WELNORA.Controls
{
    /// <summary>
    /// 寄存器位段：从 Start 位起 Length 位；Real 为驱动器中的值，Show 为界面上的值
    /// </summary>
    public class Bit
    {
        public int Start { get; set; }

        public int Length { get; set; }

        public int Real { get; set; }

        public int Show { get; set; }
    }
}
