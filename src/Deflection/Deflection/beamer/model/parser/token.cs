/*
 * Holds a token array in a struct; a default instance's array is null.
 */
namespace beamer.model.parser
{
    struct TokenString
    {
        public Token[] tokens;
    }
}
