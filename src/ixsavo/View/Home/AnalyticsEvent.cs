namespace ixsavo.view.analytics
{
    // The events the screens send to the analytics service.
    enum AnalyticsEvent
    {
        open_ellipsis_menu_from_list
    }
}
