// Stand-in for the NuGet package MaterialDesignColors, which the registry here does not serve.
// It holds only the members that Miminote calls, under the package's own names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace MaterialDesignColors
{
    /// <summary>
    /// One member a swatch of <see cref="SwatchesProvider"/>, by its name.
    /// </summary>
    public enum MaterialDesignColor
    {
        Red, Pink, Purple, DeepPurple, Indigo, Blue, LightBlue, Cyan, Teal, Green,
        LightGreen, Lime, Yellow, Amber, Orange, DeepOrange, Brown, Grey, BlueGrey
    }

    public enum PrimaryColor
    {
        Blue = MaterialDesignColor.Blue
    }

    public static class SwatchHelper
    {
        /// <summary>
        /// The 500 colour of each swatch.
        /// </summary>
        public static IDictionary<MaterialDesignColor, Color> Lookup { get; } = new SwatchesProvider().Swatches
            .ToDictionary(swatch => (MaterialDesignColor)Enum.Parse(typeof(MaterialDesignColor), swatch.Name, true),
                swatch => swatch.ExemplarHue.Color);
    }
}
