// Stand-in for FlexCel.Core (cell formats and colours), written from its callers (ReportGenerator); the formats are turned into NPOI cell styles by XlsFile.
namespace FlexCel.Core
{
    public enum TExcelFileFormat
    {
        v2019
    }

    public enum TThemeColor
    {
        Background1,
        Foreground2
    }

    [Flags]
    public enum TFlxFontStyles
    {
        None = 0,
        Bold = 1
    }

    public enum TFlxPatternStyle
    {
        None,
        Solid
    }

    public enum THFlxAlignment
    {
        general,
        center
    }

    /// <summary>A colour: automatic, or a colour of the default Office theme with a tint (-1 darker .. +1 lighter).</summary>
    public struct TExcelColor
    {
        private static readonly byte[][] ThemeRgb =
        {
            new byte[] { 0xFF, 0xFF, 0xFF }, // Background1
            new byte[] { 0x44, 0x54, 0x6A }  // Foreground2
        };

        private readonly byte[]? _rgb;

        private TExcelColor(byte[] rgb)
        {
            _rgb = rgb;
        }

        public static TExcelColor Automatic => default;

        public static TExcelColor FromTheme(TThemeColor themeColor, double tint = 0)
        {
            byte[] baseRgb = ThemeRgb[(int)themeColor];
            var rgb = new byte[3];
            for (int i = 0; i < 3; i++)
            {
                double c = baseRgb[i];
                c = tint < 0 ? c * (1 + tint) : c + (255 - c) * tint;
                rgb[i] = (byte)Math.Round(Math.Max(0, Math.Min(255, c)));
            }
            return new TExcelColor(rgb);
        }

        /// <summary>The RGB bytes, or null for the automatic colour.</summary>
        internal byte[]? Rgb => _rgb;
    }

    public class TFlxFont
    {
        public TExcelColor Color { get; set; }
        public TFlxFontStyles Style { get; set; }

        internal TFlxFont Clone() => (TFlxFont)MemberwiseClone();
    }

    public class TFlxFillPattern
    {
        public TFlxPatternStyle Pattern { get; set; }
        public TExcelColor FgColor { get; set; }
        public TExcelColor BgColor { get; set; }

        internal TFlxFillPattern Clone() => (TFlxFillPattern)MemberwiseClone();
    }

    public class TFlxFormat
    {
        public string Format { get; set; } = string.Empty;
        public TFlxFont Font { get; set; } = new TFlxFont();
        public TFlxFillPattern FillPattern { get; set; } = new TFlxFillPattern();
        public THFlxAlignment HAlignment { get; set; }
        public bool WrapText { get; set; }

        internal TFlxFormat Clone()
        {
            var copy = (TFlxFormat)MemberwiseClone();
            copy.Font = Font.Clone();
            copy.FillPattern = FillPattern.Clone();
            return copy;
        }
    }

    public class TFlxApplyFillPattern
    {
        public bool Pattern { get; set; } = true;
        public bool FgColor { get; set; } = true;
        public bool BgColor { get; set; } = true;

        public void SetAllMembers(bool value)
        {
            Pattern = FgColor = BgColor = value;
        }
    }

    /// <summary>Which parts of a format SetCellFormat applies to the cells.</summary>
    public class TFlxApplyFormat
    {
        public bool Format { get; set; } = true;
        public bool Font { get; set; } = true;
        public bool HAlignment { get; set; } = true;
        public bool WrapText { get; set; } = true;
        public TFlxApplyFillPattern FillPattern { get; } = new TFlxApplyFillPattern();

        public void SetAllMembers(bool value)
        {
            Format = Font = HAlignment = WrapText = value;
            FillPattern.SetAllMembers(value);
        }
    }
}
