namespace ixsavo.persistence
{
    // A value that may be absent, as the per-design file access returns it.
    class Optional<T>
    {
        public static readonly Optional<T> none = new Optional<T>(default, false);

        public readonly bool hasOption;
        public readonly T option;

        Optional(T option, bool hasOption)
        {
            this.option = option;
            this.hasOption = hasOption;
        }

        public static Optional<T> some(T option) => new Optional<T>(option, true);

        public static Optional<T> of(T maybeOption) => maybeOption == null ? none : some(maybeOption);
    }
}
