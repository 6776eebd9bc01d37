namespace PdfSigner4SJ.Lib
{
    /// <summary>
    /// 印章操作类（主窗体只创建它）
    /// </summary>
    public class PickBox
    {
    }
}
