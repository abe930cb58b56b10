namespace jalrofen.drawing
{
    // A number as the home screen's cards give a position to drawChars.
    internal readonly struct num
    {
        readonly double value;

        public num(double value) { this.value = value; }

        public static implicit operator double(num n) => n.value;
    }
}
