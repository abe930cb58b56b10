using System;

namespace ixsavo.model.design
{
    /// <summary>
    /// A design value the user may type or leave to the program: the input last written, the value in use and how it shows.
    /// A value kept in a design file is written through to it (onWrite).
    /// </summary>
    class invalidable<T>
    {
        T input_, value_;
        readonly Action<T> onWrite_;

        public invalidable(T value, Action<T> onWrite = null)
        {
            input_ = value_ = value;
            onWrite_ = onWrite;
        }

        public invalidable_calculated_state calculatedState { get; set; }

        /// <summary>The user's input becomes the value.</summary>
        public invalidable<T> write(T value)
        {
            input_ = value_ = value;
            onWrite_?.Invoke(value);
            return this;
        }

        /// <summary>The value in use, as it is (not checked against the state).</summary>
        public T value_unchecked() => value_;

        /// <summary>Drops what was calculated: the value is the input again.</summary>
        public void revertToInput()
        {
            value_ = input_;
            onWrite_?.Invoke(input_);
        }

        /// <summary>Changes what the value stands on (change does it); the value counts as the user's again.</summary>
        public void mutate(Action change)
        {
            change();
            calculatedState = invalidable_calculated_state.CalculatedWithInputDisplayed;
        }

        public static implicit operator T(invalidable<T> v) => v.value_;
    }
}
