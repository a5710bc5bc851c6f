using System.ComponentModel;
using System.Drawing;

namespace fenvavik.CommonControls
{
    /// <summary>
    /// Button of the iDesk style 3: a background image with an icon and text, another background
    /// while pressed and another under the mouse.
    /// </summary>
    public class iDeskInfraButtonStyle3 : Infragistics.Win.Misc.UltraButton
    {
        public iDeskInfraButtonStyle3()
        {
        }

        public iDeskInfraButtonStyle3(IContainer container)
        {
            container.Add(this);
        }

        public void LoadAppearance(Font font, Color textColor, Color textColorOver, Bitmap background, Bitmap image, Bitmap pressedBackground, Bitmap overBackground)
        {
            Font = font;
            Appearance.ForeColor = textColor;
            Appearance.ImageBackground = background;
            Appearance.Image = image;
            PressedAppearance.ImageBackground = pressedBackground;
            HotTrackAppearance.ForeColor = textColorOver;
            HotTrackAppearance.ImageBackground = overBackground;
            HotTracking = true;
        }
    }
}
