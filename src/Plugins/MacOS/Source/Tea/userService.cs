using jalrofen.app;
using jalrofen.services;

namespace jalrofen.seismograph
{
    /// <summary>Records what the user does (UserStory's events) with the app's usage analytics.</summary>
    static class userService
    {
        /// <summary>Sends the event, named within its channel, for the user's context.</summary>
        public static void send(user_context seismograph, string channel, string eventName, object eventObject)
        {
            AnalyticsService.Current.pushEvent(channel + "." + eventName, eventObject, seismograph);
        }
    }
}
