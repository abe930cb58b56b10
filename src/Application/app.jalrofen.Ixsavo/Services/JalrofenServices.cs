/*
 * Holds the services the app exposes through one object. wireUp points the analytics property at
 * the shared AnalyticsService.
 */
using jalrofen.utils;

namespace jalrofen.services
{
    internal class JalrofenServices
    {
        ISubscribableTimer _animationTimer;
        public ISubscribableTimer AnimationTimer { get => _animationTimer; private set => _animationTimer = value; }

        AnalyticsService _analyticsService;
        public AnalyticsService AnalyticsService { get => _analyticsService; private set => _analyticsService = value; }

        IAnimationService _animationService;
        public IAnimationService AnimationService { get => _animationService; private set => _animationService = value; }

        /// <summary>
        /// Only AnalyticsService is assigned here. The timer and animation properties have private
        /// setters, and this class never sets them, so they stay null.
        /// </summary>
        public void wireUp()
        {
            AnalyticsService = AnalyticsService.Current;
        }
    }
}
