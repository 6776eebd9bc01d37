/*
 * Stamp roles; PDFSignHelper compares its stampType argument with 设计出图章 to choose position 2.
 */
namespace PdfSigner4SJ.Lib
{
    /// <summary>
    /// 印章类型
    /// </summary>
    public enum StampType
    {
        未知,
        设计出图章,
        项目经理负责人章,
        其他
    }
}
