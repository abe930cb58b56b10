namespace jalrofen
{
    // An error the beam view reports without stopping.
    internal class Error
    {
        readonly string message;

        public Error(string message)
        {
            this.message = message;
        }

        public override string ToString() => message;
    }
}
