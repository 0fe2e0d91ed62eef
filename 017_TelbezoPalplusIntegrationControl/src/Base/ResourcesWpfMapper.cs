namespace Telbezo.Palplus.Integration.Controls.Base
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Resources;
    using System.Windows.Media.Imaging;

    using Telbezo.Palplus.Resources;

    /// <summary>
    /// Gives the images of the resource assembly (GDI+ bitmaps and icons) as WPF bitmap sources.
    /// </summary>
    public static class ResourcesWpfMapper
    {
        public static readonly ImageResourceMapper TerminalImages = new ImageResourceMapper(Telbezo.Palplus.Resources.TerminalImages.ResourceManager);

        public static BitmapSource MoveExchangePosition_Large
        {
            get { return ToBitmapSource(Telbezo.Palplus.Resources.TerminalImages.MoveExchangePosition_Large); }
        }

        public static BitmapSource ChangeToolRsi_Large
        {
            get { return ToBitmapSource(Telbezo.Palplus.Resources.TerminalImages.ChangeToolRsi_Large); }
        }

        public static BitmapSource ChangeSyringeLsi_Large
        {
            get { return ToBitmapSource(Telbezo.Palplus.Resources.TerminalImages.ChangeSyringeLsi_Large); }
        }

        /// <summary>
        /// Converts a bitmap or an icon to a frozen bitmap source; anything else gives null.
        /// </summary>
        internal static BitmapSource ToBitmapSource(object image)
        {
            Icon icon = image as Icon;
            Bitmap bitmap = (icon != null) ? icon.ToBitmap() : image as Bitmap;
            if (bitmap == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                BitmapFrame frame = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                frame.Freeze();
                return frame;
            }
        }

        /// <summary>
        /// Looks images of one resource set up by name.
        /// </summary>
        public class ImageResourceMapper
        {
            private readonly ResourceManager resourceManager;

            internal ImageResourceMapper(ResourceManager resourceManager)
            {
                this.resourceManager = resourceManager;
            }

            public BitmapSource GetBitmapSource(string name)
            {
                return ToBitmapSource(this.resourceManager.GetObject(name));
            }
        }
    }
}
