using System.Windows.Forms;

namespace fenvavik.CommonControls
{
    /// <summary>
    /// How PanelEx lays out its background image: repeated along the panel, or stretched over it.
    /// </summary>
    public enum RepeatingBackground
    {
        Horizontal,
        Stretch
    }

    /// <summary>
    /// Panel whose background image is repeated or stretched as BackgroundImageStyle says.
    /// </summary>
    public class PanelEx : Panel
    {
        private RepeatingBackground backgroundImageStyle = RepeatingBackground.Stretch;

        public PanelEx()
        {
            BackgroundImageLayout = ImageLayout.Stretch;
        }

        public RepeatingBackground BackgroundImageStyle
        {
            get { return backgroundImageStyle; }
            set
            {
                backgroundImageStyle = value;
                BackgroundImageLayout = value == RepeatingBackground.Horizontal ? ImageLayout.Tile : ImageLayout.Stretch;
            }
        }
    }
}
