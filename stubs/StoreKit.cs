// Stand-in for Xamarin.Mac (StoreKit): the review prompt prints that it was asked for.
using System;

namespace StoreKit
{
    public static class SKStoreReviewController
    {
        public static void RequestReview() => Console.WriteLine("SKStoreReviewController.RequestReview");
    }
}
