// Stand-in for the Infragistics.Win appearance types (outside code) on plain WinForms: only the members the
// cart control's files use. An Appearance holds colours, font data and images; the controls that own one
// apply it to themselves whenever it changes.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public enum HAlign { Default, Left, Right }
    public enum VAlign { Default, Middle }
    public enum UIElementButtonStyle { Default, FlatBorderless, Office2007Button }
    public enum ButtonDisplayStyle { WhenFocused, Never }
    public enum GradientStyle { None, Vertical }
    public enum Alpha { Default, UseAlphaLevel }

    public class FontData
    {
        string name;
        float sizeInPoints;
        string boldAsString;

        public event EventHandler Changed;

        public string Name { get { return name; } set { name = value; OnChanged(); } }
        public float SizeInPoints { get { return sizeInPoints; } set { sizeInPoints = value; OnChanged(); } }
        public string BoldAsString { get { return boldAsString; } set { boldAsString = value; OnChanged(); } }

        public void Reset()
        {
            name = null;
            sizeInPoints = 0;
            boldAsString = null;
            OnChanged();
        }

        /// <summary>The font these data describe over the given one, or null when they name nothing.</summary>
        public Font ToFont(Font baseFont)
        {
            if (string.IsNullOrEmpty(name) && sizeInPoints <= 0 && string.IsNullOrEmpty(boldAsString))
                return null;
            FontStyle style = boldAsString == "True" ? baseFont.Style | FontStyle.Bold : baseFont.Style;
            return new Font(string.IsNullOrEmpty(name) ? baseFont.FontFamily.Name : name, sizeInPoints > 0 ? sizeInPoints : baseFont.SizeInPoints, style);
        }

        void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class Appearance
    {
        Color foreColor, backColor, backColor2, borderColor, borderColor3DBase;
        object image;
        Image imageBackground;
        readonly FontData fontData = new FontData();

        public event EventHandler Changed;

        public Appearance()
        {
            fontData.Changed += delegate { OnChanged(); };
        }

        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; OnChanged(); } }
        public Color BorderColor3DBase { get { return borderColor3DBase; } set { borderColor3DBase = value; } }
        public Alpha BorderAlpha { get; set; }
        /// <summary>
        /// BackGradientStyle and BorderAlpha are only stored here and change nothing on screen,
        /// whereas in Infragistics BackColor2 is used only when a gradient style such as Vertical
        /// is set.
        /// </summary>
        public GradientStyle BackGradientStyle { get; set; }
        public object Image { get { return image; } set { image = value; OnChanged(); } }
        public Image ImageBackground { get { return imageBackground; } set { imageBackground = value; OnChanged(); } }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
        public FontData FontData { get { return fontData; } }

        void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        /// <summary>Gives the control this appearance's colours and font, where set.</summary>
        public void ApplyTo(System.Windows.Forms.Control control)
        {
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            if (!backColor.IsEmpty) control.BackColor = backColor;
            Font font = fontData.ToFont(control.Font);
            if (font != null) control.Font = font;
        }
    }
}
