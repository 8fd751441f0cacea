// Stand-in for AutoCAD's Autodesk.AutoCAD.Colors.Color: a colour given by its method and, for the
// index methods, its AutoCAD colour index.
namespace Autodesk.AutoCAD.Colors
{
    public sealed class Color
    {
        private Color(ColorMethod colorMethod, short colorIndex)
        {
            ColorMethod = colorMethod;
            ColorIndex = colorIndex;
        }

        /// <summary>A colour ByLayer.</summary>
        public Color()
            : this(ColorMethod.ByLayer, 256)
        {
        }

        public ColorMethod ColorMethod { get; }

        public short ColorIndex { get; }

        /// <summary>The red part of a colour ByColor (0 for the others); so Green and Blue.</summary>
        public byte Red { get; private set; }

        public byte Green { get; private set; }

        public byte Blue { get; private set; }

        /// <summary>The colour as a System.Drawing colour.</summary>
        public System.Drawing.Color ColorValue => System.Drawing.Color.FromArgb(Red, Green, Blue);

        /// <summary>A true colour (ColorMethod ByColor).</summary>
        public static Color FromRgb(byte red, byte green, byte blue) => new Color(ColorMethod.ByColor, 0) { Red = red, Green = green, Blue = blue };

        /// <summary>Stands before the WPF overload: Mono resolves a call by the first overload that matches, and
        /// the WPF one cannot be read under Mono.</summary>
        public static Color FromColor(System.Drawing.Color color) => FromRgb(color.R, color.G, color.B);

        public static Color FromColor(System.Windows.Media.Color color) => FromRgb(color.R, color.G, color.B);

        /// <summary>A colour of that method and index; AutoCAD colour indexes run from 0 to 256 (257 for the colour None).</summary>
        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
        {
            if (colorIndex < 0 || colorIndex > (colorMethod == ColorMethod.None ? 257 : 256))
            {
                throw new System.ArgumentOutOfRangeException(nameof(colorIndex), colorIndex, "A colour index runs from 0 to 256.");
            }
            return new Color(colorMethod, colorIndex);
        }

        public override string ToString() => ColorMethod == ColorMethod.ByColor ? $"{ColorMethod} {Red},{Green},{Blue}" : $"{ColorMethod} {ColorIndex}";
    }
}
