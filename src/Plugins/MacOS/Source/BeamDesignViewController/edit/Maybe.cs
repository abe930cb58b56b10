namespace ixsavo.model
{
    /// <summary>A value that may be absent (the stored model an edit started from).</summary>
    readonly struct Maybe<T>
    {
        public readonly bool hasValue;
        public readonly T value;

        Maybe(T value, bool hasValue) { this.value = value; this.hasValue = hasValue; }

        public static Maybe<T> of(T maybeValue) => maybeValue == null ? default : new Maybe<T>(maybeValue, true);

        public Maybe<R> flatMap<R>(System.Func<T, Maybe<R>> f) => hasValue ? f(value) : default;

        public T get() => hasValue ? value : throw new System.InvalidOperationException("no value");

        public T orNull() => value;
    }
}
