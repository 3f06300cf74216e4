namespace WELNORA.Controls
{
    /// <summary>
    /// 参数的读写权限，名称与参数表 TypeRW 列的文字一致
    /// </summary>
    public enum PermitType
    {
        Read,
        ReadWrite
    }
}
