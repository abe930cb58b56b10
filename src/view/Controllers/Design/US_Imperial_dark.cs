using System;

namespace jalrofen.core.config.cs
{
    /// <summary>The US imperial dark style set the equations page names (hl, ks).</summary>
    static class US_Imperial_dark { 
        /// <summary>The spacing between a card's rows (sm: small).</summary>
        public static class spacing
        {
            public const double sm = 8;
        }
}
}
