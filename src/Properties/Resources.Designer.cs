namespace PdfSigner4SJ.Properties
{
    /// <summary>
    /// 强类型资源类：按钮图片
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("PdfSigner4SJ.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap btn1
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("btn1"))); }
        }

        internal static global::System.Drawing.Bitmap btn2
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("btn2"))); }
        }

        internal static global::System.Drawing.Bitmap btn2_c
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("btn2_c"))); }
        }

        internal static global::System.Drawing.Bitmap btn6
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("btn6"))); }
        }

        internal static global::System.Drawing.Bitmap btn6_c
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("btn6_c"))); }
        }

        internal static global::System.Drawing.Bitmap btn7
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("btn7"))); }
        }

        internal static global::System.Drawing.Bitmap btn7_c
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("btn7_c"))); }
        }

        internal static global::System.Drawing.Bitmap btn_start
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("btn_start"))); }
        }

        internal static global::System.Drawing.Bitmap btn_start_c
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("btn_start_c"))); }
        }
    }
}
