using System.Drawing;
using System.IO;
using fenvavik.iDesk.Common;

namespace fenvavik.CommonControls
{
    /// <summary>
    /// The two navigation buttons of an iDesk screen.
    /// </summary>
    public enum IDeskButtonStyleNew
    {
        NextRightButton,
        PreviousLeftButton
    }

    /// <summary>
    /// Navigation button: its image goes to the side its style points to. Image paths are relative
    /// to the images folder given to LoadStyle.
    /// </summary>
    public class ButtonIDeskNew : Infragistics.Win.Misc.UltraButton
    {
        private string imagesBasePath = "";
        private string appearanceImagePath;
        private string hotTrackAppearanceImagePath;

        public void LoadStyle(string imagesBasePath, IDeskButtonStyleNew style, Bitmap image)
        {
            this.imagesBasePath = imagesBasePath ?? "";
            Appearance.ImageHAlign = style == IDeskButtonStyleNew.NextRightButton ? Infragistics.Win.HAlign.Right : Infragistics.Win.HAlign.Left;
            Appearance.Image = image;
        }

        public Font FontText
        {
            get { return Font; }
            set { Font = value; }
        }

        public Color AppearanceForeColor
        {
            get { return Appearance.ForeColor; }
            set { Appearance.ForeColor = value; }
        }

        public Color HotTrackAppearanceForeColor
        {
            get { return HotTrackAppearance.ForeColor; }
            set { HotTrackAppearance.ForeColor = value; }
        }

        public string AppearanceImagePath
        {
            get { return appearanceImagePath; }
            set { appearanceImagePath = value; }
        }

        /// <summary>
        /// The image shown under the mouse, loaded from the images folder.
        /// </summary>
        public string HotTrackAppearanceImagePath
        {
            get { return hotTrackAppearanceImagePath; }
            set
            {
                hotTrackAppearanceImagePath = value;
                HotTrackAppearance.Image = value == null ? null : AppearanceManager.LoadResourceBitmap(Path.Combine(imagesBasePath, value));
            }
        }
    }
}
