namespace jalrofen.core
{
    static partial class typealiases
    {
        public static partial class fonts
        {
            /// <summary>The height of the UI's normal font (body text, the equations page).</summary>
            public static double normalFontHeight => 13;
        }
    }
}
