/*
 * Plain data shapes of a crash report: the exception's message, inner message and stack text,
 * wrapped together with a message and a code.
 */
namespace jalrofen.analytics
{
    public class excp
    {
        public string msg { get; set; }
        public string inr { get; set; }
        public string stk { get; set; }
    }
    public class excrep
    {
        public string mssg { get; set; }
        public string code { get; set; }
        public excp exce { get; set; }
        public string stk { get; set; }
    }
}
