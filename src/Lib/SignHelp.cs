namespace App.Common
{
    /// <summary>
    /// 签章辅助类（主窗体只创建它）
    /// </summary>
    public class SignHelp
    {
    }
}
