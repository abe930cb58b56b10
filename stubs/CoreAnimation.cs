// Stand-in for Xamarin.Mac (CoreAnimation): a transaction runs its completion block when it commits.
using System;

namespace CoreAnimation
{
    public static class CATransaction
    {
        static int depth;
        public static Action CompletionBlock { get; set; }
        public static void Begin() => depth++;
        /// <summary>
        /// Calls the completion block at once; Core Animation waits for the transaction's
        /// animations to end.
        /// </summary>
        public static void Commit()
        {
            if (depth > 0) depth--;
            var completion = CompletionBlock;
            CompletionBlock = null;
            completion?.Invoke();
        }
    }

    public class CALayer
    {
        public CoreGraphics.CGColor BackgroundColor { get; set; }
        public double CornerRadius { get; set; }
        public double cornerRadius { get => CornerRadius; set => CornerRadius = value; }
        public bool masksToBounds { get; set; }
    }
}
