using System.Drawing;
using System.Drawing.Text;

namespace ValdaLor.AnalogClock
{
    public enum PaintObject { Solid, Border }

    public enum SmoothMode { AntiAlias, HighQuality }

    public enum MarkerStyle { Rectangle }

    /// <summary>Numeric: the hour that the symbol's angle points at (90° gives "3"); String: its Text.</summary>
    public enum SymbolStyle { Numeric, String }

    /// <summary>Flat: one ring round the dial; Double: two.</summary>
    public enum BorderStyles { Flat, Double }

    /// <summary>How a shape is painted: filled (Solid) or outlined with a pen of PenWidth (Border).</summary>
    public class PaintAttributes
    {
        public PaintAttributes(PaintObject paintObject, float penWidth)
        {
            PaintObject = paintObject;
            PenWidth = penWidth;
        }

        public PaintObject PaintObject { get; }

        public float PenWidth { get; }
    }

    /// <summary>
    /// A hand, or the dot at the centre: Width pixels wide, reaching RelativeRadius of the dial's
    /// radius from the centre.
    /// </summary>
    public class Hand
    {
        public Hand(Color color, float relativeRadius, float width)
        {
            Color = color;
            RelativeRadius = relativeRadius;
            Width = width;
        }

        public Color Color { get; set; }

        public PaintAttributes PaintAttributes { get; set; } = new PaintAttributes(PaintObject.Solid, 1f);

        public float RelativeRadius { get; set; }

        public float Width { get; set; }

        public object Tag { get; set; }
    }

    /// <summary>
    /// A tick on the dial at Angle degrees, clockwise from twelve o'clock: a bar Width pixels wide
    /// whose outer end lies at RelativePosition and whose length is RelativeLength of the radius.
    /// The name, style (only Rectangle), design radius (the dial's radius when the designer wrote
    /// the call: sizes follow the dial as drawn) and tag change nothing in the drawing.
    /// </summary>
    public class Marker
    {
        public Marker(string name, float angle, Color color, MarkerStyle style, bool visible, float designRadius,
            float relativePosition, float relativeLength, float width, PaintAttributes paintAttributes, SmoothMode smoothMode, object tag)
        {
            Angle = angle;
            Color = color;
            Visible = visible;
            RelativePosition = relativePosition;
            RelativeLength = relativeLength;
            Width = width;
            PaintAttributes = paintAttributes;
            SmoothMode = smoothMode;
        }

        public float Angle { get; }
        public Color Color { get; }
        public bool Visible { get; }
        public float RelativePosition { get; }
        public float RelativeLength { get; }
        public float Width { get; }
        public PaintAttributes PaintAttributes { get; }
        public SmoothMode SmoothMode { get; }
    }

    /// <summary>
    /// A figure on the dial at Angle degrees, clockwise from twelve o'clock, centred at
    /// RelativeRadius of the radius. With Shadow a light copy lies under it, moved by
    /// ShadowOffset. The name, index (its place in the designer's list), design radius and tag
    /// change nothing in the drawing.
    /// </summary>
    public class Symbol
    {
        public Symbol(string name, float angle, string text, Font font, Color color, Point shadowOffset, int index, bool visible,
            bool shadow, SymbolStyle style, float designRadius, float relativeRadius, TextRenderingHint textRenderingHint, object tag)
        {
            Angle = angle;
            Text = text;
            Font = font;
            Color = color;
            ShadowOffset = shadowOffset;
            Visible = visible;
            Shadow = shadow;
            Style = style;
            RelativeRadius = relativeRadius;
            TextRenderingHint = textRenderingHint;
        }

        public float Angle { get; }
        public string Text { get; }
        public Font Font { get; }
        public Color Color { get; }
        public Point ShadowOffset { get; }
        public bool Visible { get; }
        public bool Shadow { get; }
        public SymbolStyle Style { get; }
        public float RelativeRadius { get; }
        public TextRenderingHint TextRenderingHint { get; }

        /// <summary>The text drawn: for Numeric, the hour at the angle (0° is 12, 90° is 3).</summary>
        public string DisplayText
        {
            get
            {
                if (Style == SymbolStyle.String)
                    return Text;
                int hour = (int)System.Math.Round(Angle / 30f) % 12;
                return (hour == 0 ? 12 : hour).ToString();
            }
        }
    }
}
