using System;
using System.Runtime.CompilerServices;
using jalrofen.core;
using jalrofen.core.app;
using jalrofen.core.config;
using jalrofen.core.execution;
using jalrofen.drawing;
using jalrofen.requests;
using jalrofen.services;
using StoreKit;
using Foundation;

namespace jalrofen.app
{
    internal static class ReviewRequester
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void requestReviewWrapper(Action nativeRequestReviewInvoke)
        {
        }
    }


}
