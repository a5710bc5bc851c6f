/*
 * Holds the iDesk theme as plain values and turns them into drawing objects when asked.
 * AppearanceColor keeps a ready Color. AppearanceFont keeps a name, size and weight and builds a
 * Font on each call. iDeskCommonAppearance gathers public, writable fields of both kinds plus
 * image paths, so code can replace any default one by one.
 */
using System.Drawing;
using fenvavik.iDesk.Common.Interfaces;

namespace fenvavik.iDesk.Common
{
    /// <summary>
    /// A theme colour.
    /// </summary>
    public class AppearanceColor
    {
        /// <summary>
        /// Built once in the constructor; the alpha is always 255, since FromArgb gets only three
        /// components.
        /// </summary>
        private Color color;

        /// <summary>
        /// Each component must lie in 0 to 255, or Color.FromArgb throws ArgumentException here,
        /// when the theme object is created.
        /// </summary>
        public AppearanceColor(int red, int green, int blue)
        {
            color = Color.FromArgb(red, green, blue);
        }

        public Color getColor()
        {
            return color;
        }
    }

    /// <summary>
    /// A theme font.
    /// </summary>
    public class AppearanceFont
    {
        private string name;
        private float size;
        private bool bold;

        public AppearanceFont(string name, float size, bool bold)
        {
            this.name = name;
            this.size = size;
            this.bold = bold;
        }

        /// <summary>
        /// Returns a new Font on every call, so each caller owns and disposes its own; bold picks
        /// FontStyle.Bold, otherwise Regular, e.g. ("Arial", 9F, true) gives 9-point bold Arial.
        /// </summary>
        public Font getFont()
        {
            return new Font(name, size, bold ? FontStyle.Bold : FontStyle.Regular);
        }
    }

    /// <summary>
    /// The theme shared by the iDesk screens: colours, fonts and the paths of the images (empty
    /// where the theme has none). The defaults are the iDesk grey-blue on white.
    /// </summary>
    public class iDeskCommonAppearance : IAppearanceBase
    {
        public AppearanceColor AppBackgroundColor = new AppearanceColor(255, 255, 255);
        public AppearanceColor AppSectionTitleTextColor = new AppearanceColor(0, 113, 188);
        public AppearanceColor AppTextStyle1Color = new AppearanceColor(77, 95, 105);
        public AppearanceColor HorizontalLineColor = new AppearanceColor(200, 208, 212);
        public AppearanceColor AppGradientStyle1_Colour1 = new AppearanceColor(255, 255, 255);
        public AppearanceColor AppGradientStyle1_Colour2 = new AppearanceColor(230, 236, 240);
        public AppearanceColor AppBtnStyle1TextColor = new AppearanceColor(77, 95, 105);
        public AppearanceColor AppBtnStyle1TextColorOver = new AppearanceColor(0, 113, 188);
        public AppearanceColor AppBtnStyle3TextColor = new AppearanceColor(77, 95, 105);
        public AppearanceColor AppBtnStyle3TextColorOver = new AppearanceColor(0, 113, 188);

        public AppearanceFont AppSectionTitleFont = new AppearanceFont("Arial", 8F, true);
        public AppearanceFont AppTextStyle1Font = new AppearanceFont("Arial", 8F, false);
        public AppearanceFont AppBtnStyle1Font = new AppearanceFont("Arial", 8F, true);
        public AppearanceFont AppBtnStyle3Font = new AppearanceFont("Arial", 9F, true);

        /// <summary>
        /// An empty path gives no image: AppearanceManager.LoadResourceBitmap returns null for it,
        /// and when ButtonIDeskNew combines an empty name with its images folder, the result is not
        /// found as a file, so it also gets null.
        /// </summary>
        public string AppTopPanelLeftImage = "";
        public string AppTopPanelTexture = "";
        public string AppTopPanelRightImage = "";
        public string AppBottomPanelTexture = "";
        public string AppBackgroundImage = "";
        public string AppButtonSeparatorImage = "";
        public string AppBtnStyle3BackgroundImage = "";
        public string AppBtnStyle3BackgroundImage_ro = "";
        public string AppBtnStyle1Image_AddProducts = "";
        public string AppBtnStyle1Image_AddSavedProducts = "";
        public string AppBtnStyle1Image_EndOrder = "";
        public string AppBtnStyle1Image_EmptyCart = "";
        public string AppBtnStyle1Image_NextRight = "";
        public string AppBtnStyle1Image_NextRight_ro = "";
        public string AppBtnStyle1Image_PreviousLeft = "";
        public string AppBtnStyle1Image_PreviousLeft_ro = "";
    }
}
