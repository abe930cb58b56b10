namespace ixsavo.view.numpad
{
    // What the number model reads of a digit key: its value, and the key for a typed character.
    static class DigitExtensions
    {
        extension(Digit d)
        {
            public int value => d >= Digit._0 && d <= Digit._9 ? (int)d - (int)Digit._0 : 0;

            public static Digit ParseString(string s) => s == "." || s == "," ? Digit.Separator : Digit._0 + int.Parse(s);
        }
    }
}
