/*
 * Stand-in for the SpreadsheetGear component: its colour type, the named colours and the enums that
 * the add-in uses (only the members it names, and those the .xlsx reader needs).
 */
namespace SpreadsheetGear
{
    public struct Color
    {
        private Color(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static Color FromArgb(int r, int g, int b) => FromArgb(255, r, g, b);

        public static Color FromArgb(int a, int r, int g, int b) => new Color((byte)a, (byte)r, (byte)g, (byte)b);

        internal static Color From(System.Drawing.Color c) => FromArgb(c.A, c.R, c.G, c.B);
    }

    public static class Colors
    {
        public static Color Green => Color.From(System.Drawing.Color.Green);
        public static Color Red => Color.From(System.Drawing.Color.Red);
        public static Color YellowGreen => Color.From(System.Drawing.Color.YellowGreen);
        public static Color Transparent => Color.From(System.Drawing.Color.Transparent);
        public static Color LightGray => Color.From(System.Drawing.Color.LightGray);
        public static Color White => Color.From(System.Drawing.Color.White);
        public static Color Plum => Color.From(System.Drawing.Color.Plum);
        public static Color Orange => Color.From(System.Drawing.Color.Orange);
        public static Color LightPink => Color.From(System.Drawing.Color.LightPink);
        public static Color LightGreen => Color.From(System.Drawing.Color.LightGreen);
        public static Color GreenYellow => Color.From(System.Drawing.Color.GreenYellow);
        public static Color DarkGray => Color.From(System.Drawing.Color.DarkGray);
    }

    public enum FileFormat { OpenXMLWorkbook, Excel8 }

    public enum HAlign { General, Left, Center, Right }

    public enum VAlign { Top, Center, Bottom }

    public enum BordersIndex { EdgeLeft, EdgeTop, EdgeBottom, EdgeRight }

    public enum FindLookIn { Values }

    public enum LookAt { Whole }

    public enum SearchOrder { ByRows }

    public enum SearchDirection { Next }

    public enum ValidationType { List }

    public enum ValidationAlertStyle { Warning }

    public enum ValidationOperator { Between }
}
