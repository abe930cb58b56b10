namespace beamer.app.delegates
{
    // Told a property's old and new value.
    internal delegate void value2value2PropertyChangedDelegate(double oldValue, double newValue);
}
