using System;

namespace ixsavo.view.design.loadpanel
{
    /// <summary>
    /// Applies make to value. For example, Create(2, v =&gt; v * 3) gives 6.
    /// </summary>
    static class ReadonlyStruct
    {
        /// <summary>What <paramref name="make"/> makes of the value.</summary>
        public static R Create<T, R>(T value, Func<T, R> make) => make(value);
    }
}
