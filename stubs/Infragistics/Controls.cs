// Stand-in for the Infragistics label, group box, button, picture box and numeric editor (outside code) on
// plain WinForms: only the members the cart control's files use. Each control shows its Appearance.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxBorderStyle { Default, RoundedSolid }

    public class UltraLabel : Label
    {
        Appearance appearance = new Appearance();

        public UltraLabel()
        {
            Appearance = appearance;
        }

        public Appearance Appearance
        {
            get { return appearance; }
            set
            {
                appearance = value;
                appearance.Changed += delegate { Apply(); };
                Apply();
            }
        }

        public bool WrapText { get; set; }

        void Apply()
        {
            appearance.ApplyTo(this);
            TextAlign = appearance.TextHAlign == HAlign.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }
    }

    public class UltraGroupBox : Panel, ISupportInitialize
    {
        Appearance appearance = new Appearance();
        Appearance contentAreaAppearance = new Appearance();

        public Appearance Appearance
        {
            get { return appearance; }
            set { appearance = value; appearance.Changed += delegate { Invalidate(); }; Invalidate(); }
        }

        public Appearance ContentAreaAppearance
        {
            get { return contentAreaAppearance; }
            set { contentAreaAppearance = value; contentAreaAppearance.Changed += delegate { Invalidate(); }; Invalidate(); }
        }

        public new GroupBoxBorderStyle BorderStyle { get; set; }
        public bool SupportThemes { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Color from = appearance.BackColor.IsEmpty ? BackColor : appearance.BackColor;
            // This always paints a gradient whenever BackColor2 is set, whatever BackGradientStyle
            // says, unlike Infragistics, which ignores BackColor2 under GradientStyle.None.
            Color to = appearance.BackColor2.IsEmpty ? from : appearance.BackColor2;
            if (from.A == 0 || to.A == 0 || Width == 0 || Height == 0)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle, from, to, 90f))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            if (!contentAreaAppearance.BorderColor.IsEmpty)
                using (Pen pen = new Pen(contentAreaAppearance.BorderColor))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }

    public class UltraButton : Button
    {
        Appearance appearance = new Appearance();
        bool hot;

        public UltraButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            Appearance = appearance;
            HotTrackAppearance = new Appearance();
            PressedAppearance = new Appearance();
        }

        public Appearance Appearance
        {
            get { return appearance; }
            set
            {
                appearance = value;
                appearance.Changed += delegate { Apply(); };
                Apply();
            }
        }

        public Appearance HotTrackAppearance { get; set; }
        /// <summary>
        /// PressedAppearance is stored but never drawn, and HotTrackAppearance lends only its Image
        /// and ImageBackground, unlike Infragistics, which applies the whole appearance while the
        /// button is hot or pressed.
        /// </summary>
        public Appearance PressedAppearance { get; set; }
        public bool HotTracking { get; set; }
        public Size ImageSize { get; set; }
        /// <summary>
        /// ShapeImage is ignored, so the button stays rectangular, unlike Infragistics, which cuts
        /// the button's shape from this image.
        /// </summary>
        public Image ShapeImage { get; set; }
        public bool ShowFocusRect { get; set; }
        public bool ShowOutline { get; set; }
        public bool SupportThemes { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }

        void Apply()
        {
            appearance.ApplyTo(this);
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hot = HotTracking;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hot = false;
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Appearance shown = hot && HotTrackAppearance.Image != null ? HotTrackAppearance : appearance;
            Image background = hot && HotTrackAppearance.ImageBackground != null ? HotTrackAppearance.ImageBackground : appearance.ImageBackground;
            if (background != null)
                e.Graphics.DrawImage(background, ClientRectangle);
            Image image = shown.Image as Image;
            if (image != null)
            {
                Size size = ImageSize.IsEmpty ? image.Size : ImageSize;
                e.Graphics.DrawImage(image, new Rectangle(2, (Height - size.Height) / 2, size.Width, size.Height));
            }
        }
    }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode { Raw, IncludeLiterals }
}

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraPictureBox : PictureBox
    {
        public UltraPictureBox()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
            Appearance = new Appearance();
        }

        public Appearance Appearance { get; set; }
        public Color BorderShadowColor { get; set; }

        public new object Image
        {
            get { return base.Image; }
            set { base.Image = value as Image; }
        }
    }

    /// <summary>A whole-number editor with spin buttons; Value, MinValue and MaxValue hold ints.</summary>
    public class UltraNumericEditor : UserControl, ISupportInitialize
    {
        readonly NumericUpDown box = new NumericUpDown();
        Appearance appearance = new Appearance();

        public event EventHandler ValueChanged;

        public UltraNumericEditor()
        {
            box.Dock = DockStyle.Fill;
            box.Minimum = int.MinValue;
            box.Maximum = int.MaxValue;
            box.ValueChanged += delegate { if (ValueChanged != null) ValueChanged(this, EventArgs.Empty); };
            Controls.Add(box);
            MaxValue = int.MaxValue;
        }

        public Appearance Appearance
        {
            get { return appearance; }
            set { appearance = value; appearance.ApplyTo(box); }
        }

        public object Value
        {
            get { return (int)box.Value; }
            set { box.Value = Convert.ToInt32(value); }
        }

        public object MinValue
        {
            get { return (int)box.Minimum; }
            set { box.Minimum = Convert.ToInt32(value); }
        }

        public object MaxValue
        {
            get { return (int)box.Maximum; }
            set { box.Maximum = Convert.ToInt32(value); }
        }

        public bool ReadOnly
        {
            get { return box.ReadOnly; }
            set { box.ReadOnly = value; box.Increment = value ? 0 : 1; }
        }

        /// <summary>
        /// Stored only: the NumericUpDown always shows its spin buttons, unlike Infragistics, where
        /// Never hides them.
        /// </summary>
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }

        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool FlatMode { get; set; }
        public UltraWinMaskedEdit.MaskMode MaskDisplayMode { get; set; }
        public string MaskInput { get; set; }
        public string NullText { get; set; }
        public char PromptChar { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
