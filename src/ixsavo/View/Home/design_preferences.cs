namespace jalrofen.app
{
    // The user's preferences for designs: how their dates are shown.
    internal class design_preferences
    {
        public date_formatting dateFormatting = new date_formatting();
    }
}
