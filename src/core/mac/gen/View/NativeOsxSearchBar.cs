/*
 * Links an AppKit text box to a portable search bar. The setters pass colour, placeholder and text
 * to the field. Each change while editing, and the end of editing, hand the field's current text
 * to the search bar, if one is attached.
 */
using System.Runtime.CompilerServices;
using jalrofen.drawing;

namespace jalrofen.view
{
    /// <summary>
    /// The AppKit field that stands for a PortableSearchBar: each edit tells the search bar the text searched for.
    /// </summary>
    internal class NativeOsxSearchBar : BaseNativeOsxTextBox, INativeSearchBar
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setForegroundColor(color color) => foreground = color;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setPlaceholderColor(color color) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setPlaceholderText(string text) => PlaceholderString = text;

        /// <summary>
        /// A null text shows as an empty field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setText(string text) => StringValue = text ?? "";

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void onEditingEnded() => (portableView as PortableSearchBar)?.emitSearchTextChanged(StringValue);

        /// <summary>
        /// This also runs on each change, so the search bar can be told the same text again when
        /// editing ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void onValueChanging() => (portableView as PortableSearchBar)?.emitSearchTextChanged(StringValue);
    }
}
