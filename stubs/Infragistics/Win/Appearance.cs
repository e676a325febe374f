// Working replacement for the appearance types of the WinForms control library, written from this project's callers:
// an appearance carries colours, gradient, border colour, font, image and alignment to what draws it.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// Holds display settings (colours, gradient, border, font, image, alignment, image alpha),
    /// recording in flags which ones carry a value of their own. AppearanceData's setters set or
    /// clear a property's flag depending on whether the new value differs from its default. Merge
    /// uses those flags to fill a target only with requested properties that the target still lacks
    /// and the source has, then clears them from the request, so merging several appearances in
    /// turn lets the earlier ones win. Appearance wraps one AppearanceData and raises
    /// PropertyChanged after every change. FontData fills unset font settings from another
    /// FontData, or from a base font when it builds a Font.
    /// </summary>
    [Flags]
    public enum AppearancePropFlags
    {
        None = 0,
        BackColor = 0x1,
        BackColor2 = 0x2,
        BackColorDisabled = 0x4,
        BackGradientStyle = 0x8,
        BorderColor = 0x10,
        FontData = 0x20,
        ForeColor = 0x40,
        ForeColorDisabled = 0x80,
        Image = 0x100,
        ImageHAlign = 0x200,
        ImageVAlign = 0x400,
        TextHAlign = 0x800,
        TextVAlign = 0x1000,
        ImageAlpha = 0x2000,
        FontBold = 0x4000,
        FontItalic = 0x8000,
        FontName = 0x10000,
        FontSize = 0x20000,
        FontUnderline = 0x40000,
        FontStrikeout = 0x80000,
        AllRender = 0xFFFFF
    }

    public enum DefaultableBoolean { Default, True, False }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum GradientStyle { Default, None, Vertical, Horizontal, HorizontalBump, VerticalBump, Circular, Rectangular, Elliptical, ForwardDiagonal, BackwardDiagonal }
    public enum Alpha { Default, UseAlphaLevel, Opaque, Transparent }

    /// <summary>Font settings of an appearance; unset values fall back to the font they are applied to.</summary>
    [Serializable]
    public class FontData
    {
        private DefaultableBoolean bold, italic, underline, strikeout;
        private string name;
        private float sizeInPoints;

        public DefaultableBoolean Bold { get { return bold; } set { bold = value; } }
        public DefaultableBoolean Italic { get { return italic; } set { italic = value; } }
        public DefaultableBoolean Underline { get { return underline; } set { underline = value; } }
        public DefaultableBoolean Strikeout { get { return strikeout; } set { strikeout = value; } }
        public string Name { get { return name; } set { name = value; } }
        public float SizeInPoints { get { return sizeInPoints; } set { sizeInPoints = value; } }

        public string BoldAsString
        {
            get { return bold.ToString(); }
            set { bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); }
        }

        /// <summary>The font properties that hold a value of their own.</summary>
        public AppearancePropFlags NonDefaultSettings
        {
            get
            {
                AppearancePropFlags flags = AppearancePropFlags.None;
                if (bold != DefaultableBoolean.Default) flags |= AppearancePropFlags.FontBold;
                if (italic != DefaultableBoolean.Default) flags |= AppearancePropFlags.FontItalic;
                if (underline != DefaultableBoolean.Default) flags |= AppearancePropFlags.FontUnderline;
                if (strikeout != DefaultableBoolean.Default) flags |= AppearancePropFlags.FontStrikeout;
                if (!string.IsNullOrEmpty(name)) flags |= AppearancePropFlags.FontName;
                if (sizeInPoints > 0f) flags |= AppearancePropFlags.FontSize;
                return flags;
            }
        }

        public bool ShouldSerialize() { return NonDefaultSettings != AppearancePropFlags.None; }

        public void Reset()
        {
            bold = italic = underline = strikeout = DefaultableBoolean.Default;
            name = null;
            sizeInPoints = 0f;
        }

        public FontData Clone()
        {
            return (FontData)MemberwiseClone();
        }

        /// <summary>Copies into this the settings this lacks and source has.</summary>
        internal void MergeFrom(FontData source)
        {
            if (source == null) return;
            if (bold == DefaultableBoolean.Default) bold = source.bold;
            if (italic == DefaultableBoolean.Default) italic = source.italic;
            if (underline == DefaultableBoolean.Default) underline = source.underline;
            if (strikeout == DefaultableBoolean.Default) strikeout = source.strikeout;
            if (string.IsNullOrEmpty(name)) name = source.name;
            if (sizeInPoints <= 0f) sizeInPoints = source.sizeInPoints;
        }

        /// <summary>A new font from baseFont with these settings applied, or null when nothing differs.</summary>
        public Font CreateFont(Font baseFont)
        {
            if (NonDefaultSettings == AppearancePropFlags.None)
                return null;
            if (baseFont == null)
                baseFont = System.Windows.Forms.Control.DefaultFont;
            FontStyle style = baseFont.Style;
            style = Apply(style, FontStyle.Bold, bold);
            style = Apply(style, FontStyle.Italic, italic);
            style = Apply(style, FontStyle.Underline, underline);
            style = Apply(style, FontStyle.Strikeout, strikeout);
            string family = string.IsNullOrEmpty(name) ? baseFont.FontFamily.Name : name;
            float size = sizeInPoints > 0f ? sizeInPoints : baseFont.SizeInPoints;
            return new Font(family, size, style, GraphicsUnit.Point);
        }

        private static FontStyle Apply(FontStyle style, FontStyle bit, DefaultableBoolean value)
        {
            if (value == DefaultableBoolean.True) return style | bit;
            if (value == DefaultableBoolean.False) return style & ~bit;
            return style;
        }
    }

    /// <summary>
    /// The resolved values of an appearance. Each property records that it was set, so resolving can fill in only what
    /// is still missing.
    /// </summary>
    [Serializable]
    public struct AppearanceData
    {
        private AppearancePropFlags setProps;
        private Color backColor, backColor2, backColorDisabled, borderColor, foreColor, foreColorDisabled;
        private GradientStyle backGradientStyle;
        private FontData fontData;
        private object image;
        private HAlign imageHAlign, textHAlign;
        private VAlign imageVAlign, textVAlign;
        private Alpha imageAlpha;

        public Color BackColor { get { return backColor; } set { backColor = value; Mark(AppearancePropFlags.BackColor, !value.IsEmpty); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; Mark(AppearancePropFlags.BackColor2, !value.IsEmpty); } }
        public Color BackColorDisabled { get { return backColorDisabled; } set { backColorDisabled = value; Mark(AppearancePropFlags.BackColorDisabled, !value.IsEmpty); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Mark(AppearancePropFlags.BorderColor, !value.IsEmpty); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Mark(AppearancePropFlags.ForeColor, !value.IsEmpty); } }
        public Color ForeColorDisabled { get { return foreColorDisabled; } set { foreColorDisabled = value; Mark(AppearancePropFlags.ForeColorDisabled, !value.IsEmpty); } }
        public GradientStyle BackGradientStyle { get { return backGradientStyle; } set { backGradientStyle = value; Mark(AppearancePropFlags.BackGradientStyle, value != GradientStyle.Default); } }
        public object Image { get { return image; } set { image = value; Mark(AppearancePropFlags.Image, value != null); } }
        public HAlign ImageHAlign { get { return imageHAlign; } set { imageHAlign = value; Mark(AppearancePropFlags.ImageHAlign, value != HAlign.Default); } }
        public VAlign ImageVAlign { get { return imageVAlign; } set { imageVAlign = value; Mark(AppearancePropFlags.ImageVAlign, value != VAlign.Default); } }
        public HAlign TextHAlign { get { return textHAlign; } set { textHAlign = value; Mark(AppearancePropFlags.TextHAlign, value != HAlign.Default); } }
        public VAlign TextVAlign { get { return textVAlign; } set { textVAlign = value; Mark(AppearancePropFlags.TextVAlign, value != VAlign.Default); } }
        public Alpha ImageAlpha { get { return imageAlpha; } set { imageAlpha = value; Mark(AppearancePropFlags.ImageAlpha, value != Alpha.Default); } }

        public FontData FontData
        {
            get
            {
                if (fontData == null)
                    fontData = new FontData();
                return fontData;
            }
            set { fontData = value; }
        }

        private void Mark(AppearancePropFlags flag, bool isSet)
        {
            if (isSet) setProps |= flag; else setProps &= ~flag;
        }

        public bool HasPropertyBeenSet(AppearancePropFlags flag)
        {
            if (flag == AppearancePropFlags.FontData)
                return fontData != null && fontData.NonDefaultSettings != AppearancePropFlags.None;
            return (setProps & flag) == flag;
        }

        public Font CreateFont(Font baseFont)
        {
            return fontData == null ? null : fontData.CreateFont(baseFont);
        }

        /// <summary>
        /// Copies from source each property that is requested, not yet set here and set in source, and clears its
        /// flag in requestedProps.
        /// </summary>
        public static void Merge(ref AppearanceData target, ref AppearanceData source, ref AppearancePropFlags requestedProps)
        {
            AppearancePropFlags take = requestedProps & source.setProps & ~target.setProps;
            if ((take & AppearancePropFlags.BackColor) != 0) target.BackColor = source.backColor;
            if ((take & AppearancePropFlags.BackColor2) != 0) target.BackColor2 = source.backColor2;
            if ((take & AppearancePropFlags.BackColorDisabled) != 0) target.BackColorDisabled = source.backColorDisabled;
            if ((take & AppearancePropFlags.BorderColor) != 0) target.BorderColor = source.borderColor;
            if ((take & AppearancePropFlags.ForeColor) != 0) target.ForeColor = source.foreColor;
            if ((take & AppearancePropFlags.ForeColorDisabled) != 0) target.ForeColorDisabled = source.foreColorDisabled;
            if ((take & AppearancePropFlags.BackGradientStyle) != 0) target.BackGradientStyle = source.backGradientStyle;
            if ((take & AppearancePropFlags.Image) != 0) target.Image = source.image;
            if ((take & AppearancePropFlags.ImageHAlign) != 0) target.ImageHAlign = source.imageHAlign;
            if ((take & AppearancePropFlags.ImageVAlign) != 0) target.ImageVAlign = source.imageVAlign;
            if ((take & AppearancePropFlags.TextHAlign) != 0) target.TextHAlign = source.textHAlign;
            if ((take & AppearancePropFlags.TextVAlign) != 0) target.TextVAlign = source.textVAlign;
            if ((take & AppearancePropFlags.ImageAlpha) != 0) target.ImageAlpha = source.imageAlpha;
            requestedProps &= ~take;
            if ((requestedProps & AppearancePropFlags.FontData) != 0 && source.fontData != null
                && source.fontData.NonDefaultSettings != AppearancePropFlags.None)
            {
                if (target.fontData == null)
                    target.fontData = new FontData();
                else
                    target.fontData = target.fontData.Clone();
                target.fontData.MergeFrom(source.fontData);
            }
        }
    }

    /// <summary>Base of the appearance objects: a named set of appearance values that can be merged into AppearanceData.</summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class AppearanceBase : ICloneable
    {
        [field: NonSerialized]
        public event EventHandler PropertyChanged;

        protected void NotifyPropChange()
        {
            EventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>Lets a clone drop the listeners it copied from its original.</summary>
        protected void ClearPropertyChanged()
        {
            PropertyChanged = null;
        }

        public abstract Color BackColor { get; set; }
        public abstract Color BackColor2 { get; set; }
        public abstract Color BackColorDisabled { get; set; }
        public abstract Color BorderColor { get; set; }
        public abstract Color ForeColor { get; set; }
        public abstract Color ForeColorDisabled { get; set; }
        public abstract GradientStyle BackGradientStyle { get; set; }
        public abstract FontData FontData { get; }
        public abstract object Image { get; set; }
        public abstract HAlign ImageHAlign { get; set; }
        public abstract VAlign ImageVAlign { get; set; }
        public abstract HAlign TextHAlign { get; set; }
        public abstract VAlign TextVAlign { get; set; }
        public abstract Alpha ImageAlpha { get; set; }

        public abstract bool HasPropertyBeenSet(AppearancePropFlags flag);
        public abstract void MergeData(ref AppearanceData appData, ref AppearancePropFlags requestedProps);
        public abstract object Clone();
        public abstract void Reset();
    }

    /// <summary>A settable appearance.</summary>
    [Serializable]
    public class Appearance : AppearanceBase
    {
        private AppearanceData data;
        private string key;
        private object tag;

        public Appearance() { }
        public Appearance(string key) { this.key = key; }

        public string Key { get { return key; } set { key = value; } }
        public object Tag { get { return tag; } set { tag = value; } }

        /// <summary>The values held, as appearance data.</summary>
        public AppearanceData Data { get { return data; } }

        public override Color BackColor { get { return data.BackColor; } set { data.BackColor = value; NotifyPropChange(); } }
        public override Color BackColor2 { get { return data.BackColor2; } set { data.BackColor2 = value; NotifyPropChange(); } }
        public override Color BackColorDisabled { get { return data.BackColorDisabled; } set { data.BackColorDisabled = value; NotifyPropChange(); } }
        public override Color BorderColor { get { return data.BorderColor; } set { data.BorderColor = value; NotifyPropChange(); } }
        public override Color ForeColor { get { return data.ForeColor; } set { data.ForeColor = value; NotifyPropChange(); } }
        public override Color ForeColorDisabled { get { return data.ForeColorDisabled; } set { data.ForeColorDisabled = value; NotifyPropChange(); } }
        public override GradientStyle BackGradientStyle { get { return data.BackGradientStyle; } set { data.BackGradientStyle = value; NotifyPropChange(); } }
        public override FontData FontData { get { return data.FontData; } }
        public override object Image { get { return data.Image; } set { data.Image = value; NotifyPropChange(); } }
        public override HAlign ImageHAlign { get { return data.ImageHAlign; } set { data.ImageHAlign = value; NotifyPropChange(); } }
        public override VAlign ImageVAlign { get { return data.ImageVAlign; } set { data.ImageVAlign = value; NotifyPropChange(); } }
        public override HAlign TextHAlign { get { return data.TextHAlign; } set { data.TextHAlign = value; NotifyPropChange(); } }
        public override VAlign TextVAlign { get { return data.TextVAlign; } set { data.TextVAlign = value; NotifyPropChange(); } }
        public override Alpha ImageAlpha { get { return data.ImageAlpha; } set { data.ImageAlpha = value; NotifyPropChange(); } }

        public string TextVAlignAsString
        {
            get { return TextVAlign.ToString(); }
            set { TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); }
        }

        public string TextHAlignAsString
        {
            get { return TextHAlign.ToString(); }
            set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
        }

        public override bool HasPropertyBeenSet(AppearancePropFlags flag) { return data.HasPropertyBeenSet(flag); }

        public override void MergeData(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            AppearanceData.Merge(ref appData, ref data, ref requestedProps);
        }

        /// <summary>The image as a picture: an Image itself, or the entry of imageList an index or key names.</summary>
        public Image GetImage(System.Windows.Forms.ImageList imageList)
        {
            return ResolveImage(data.Image, imageList);
        }

        internal static Image ResolveImage(object image, System.Windows.Forms.ImageList imageList)
        {
            if (image is Image)
                return (Image)image;
            if (imageList == null || image == null)
                return null;
            if (image is int)
            {
                int index = (int)image;
                return index >= 0 && index < imageList.Images.Count ? imageList.Images[index] : null;
            }
            if (image is string && imageList.Images.ContainsKey((string)image))
                return imageList.Images[(string)image];
            return null;
        }

        public Font CreateFont(Font baseFont) { return data.CreateFont(baseFont); }

        public override object Clone()
        {
            Appearance clone = (Appearance)MemberwiseClone();
            clone.ClearPropertyChanged();
            clone.data.FontData = data.FontData.Clone();
            return clone;
        }

        public override void Reset() { data = new AppearanceData(); NotifyPropChange(); }
        public void ResetBackColor() { BackColor = Color.Empty; }
        public void ResetBackColor2() { BackColor2 = Color.Empty; }
        public void ResetBackGradientStyle() { BackGradientStyle = GradientStyle.Default; }
        public void ResetForeColor() { ForeColor = Color.Empty; }
        public void ResetBorderColor() { BorderColor = Color.Empty; }
        public void ResetImage() { Image = null; }
        public void ResetFontData() { data.FontData.Reset(); NotifyPropChange(); }

        /// <summary>True when any property holds a value.</summary>
        public bool ShouldSerialize()
        {
            return data.HasPropertyBeenSet(AppearancePropFlags.FontData)
                || !data.BackColor.IsEmpty || !data.ForeColor.IsEmpty || data.Image != null;
        }
    }
}
