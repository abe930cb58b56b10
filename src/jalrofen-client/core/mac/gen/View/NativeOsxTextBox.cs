/*
 * Carries each portable text setting onto the NSTextField and sends the final text back to the
 * portable box.
 */
using System.Runtime.CompilerServices;
using AppKit;
using jalrofen.drawing;

namespace jalrofen.view
{
    /// <summary>
    /// The Mac side of a PortableTextBox: an NSTextField that hands its text to the portable box when its editing ends.
    /// </summary>
    internal class NativeOsxTextBox : BaseNativeOsxTextBox, INativeTextBox
    {
        /// <summary>
        /// Holds the last placeholder colour set.
        /// </summary>
        private color _placeholderColor;

        public string text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A null text shows as an empty field.
                StringValue = value ?? "";
            }
        }

        public Font font
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Built from the portable font's family name and size.
                Font = NSFont.FromFontName(value.FontFamily, value.Size);
            }
        }

        public string placeholder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                PlaceholderString = value;
            }
        }

        public color placeholderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _placeholderColor = value;
            }
        }

        /// <summary>
        /// Does nothing when the portable view is not a PortableTextBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void onEditingEnded()
        {
            (portableView as PortableTextBox)?.emitValueChanged(StringValue);
        }

        /// <summary>
        /// Keystrokes while editing send nothing, so the portable box gets only the text held when
        /// editing ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void onValueChanging()
        {
        }
    }
}
