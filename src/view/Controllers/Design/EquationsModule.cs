using System;

namespace ixsavo.model.design
{
    /// <summary>The equations page as the design screen shows it.</summary>
    static class EquationsModule
    {
        /// <summary>Hides the equations page (the design screen sets it).</summary>
        public static Action hide = () => { };

        public static void hideEquationsModule() => hide();
    }
}
