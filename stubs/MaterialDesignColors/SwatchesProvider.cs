// Stand-in for the NuGet package MaterialDesignColors, which the registry here does not serve.
// It holds only the members that Miminote calls, under the package's own names.
using System.Collections.Generic;
using System.Windows.Media;

namespace MaterialDesignColors
{
    /// <summary>
    /// The Material Design palette: one swatch a colour family, each with its 500 colour.
    /// </summary>
    public class SwatchesProvider
    {
        public IEnumerable<Swatch> Swatches { get; } = new[]
        {
            new Swatch("red", 0xF44336),
            new Swatch("pink", 0xE91E63),
            new Swatch("purple", 0x9C27B0),
            new Swatch("deeppurple", 0x673AB7),
            new Swatch("indigo", 0x3F51B5),
            new Swatch("blue", 0x2196F3),
            new Swatch("lightblue", 0x03A9F4),
            new Swatch("cyan", 0x00BCD4),
            new Swatch("teal", 0x009688),
            new Swatch("green", 0x4CAF50),
            new Swatch("lightgreen", 0x8BC34A),
            new Swatch("lime", 0xCDDC39),
            new Swatch("yellow", 0xFFEB3B),
            new Swatch("amber", 0xFFC107),
            new Swatch("orange", 0xFF9800),
            new Swatch("deeporange", 0xFF5722),
            new Swatch("brown", 0x795548),
            new Swatch("grey", 0x9E9E9E),
            new Swatch("bluegrey", 0x607D8B)
        };
    }

    public class Swatch
    {
        public Swatch(string name, int rgb)
        {
            Name = name;
            ExemplarHue = new Hue(Color.FromRgb((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb));
        }

        public string Name { get; }

        public Hue ExemplarHue { get; }
    }

    public class Hue
    {
        public Hue(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}
