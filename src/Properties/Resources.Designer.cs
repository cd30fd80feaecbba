namespace MileTor.ImageCollection.AForgeCamera.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找工具栏图像。
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("MileTor.ImageCollection.AForgeCamera.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap SolarAlignVerticalCenterLineDuotone
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SolarAlignVerticalCenterLineDuotone", resourceCulture); }
        }

        internal static System.Drawing.Bitmap FluentDocumentSave20Regular
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FluentDocumentSave20Regular", resourceCulture); }
        }

        internal static System.Drawing.Bitmap MaterialSymbolsCancelScheduleSendOutlineRounded
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MaterialSymbolsCancelScheduleSendOutlineRounded", resourceCulture); }
        }

        internal static System.Drawing.Bitmap MaterialSymbolsContentCutRounded
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MaterialSymbolsContentCutRounded", resourceCulture); }
        }

        internal static System.Drawing.Bitmap FluentClipboardTextEdit20Regular
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FluentClipboardTextEdit20Regular", resourceCulture); }
        }

        internal static System.Drawing.Bitmap SolarAlarmAddBroken
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SolarAlarmAddBroken", resourceCulture); }
        }

        internal static System.Drawing.Bitmap SolarAlarmRemoveBroken
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SolarAlarmRemoveBroken", resourceCulture); }
        }

        internal static System.Drawing.Bitmap FluentArrowSwap20Filled
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FluentArrowSwap20Filled", resourceCulture); }
        }

        internal static System.Drawing.Bitmap FluentArrowSort20Regular
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FluentArrowSort20Regular", resourceCulture); }
        }
    }
}
