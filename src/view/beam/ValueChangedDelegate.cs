namespace beamer.app.delegates
{
    // Told a property's old and new value.
    internal delegate void ValueChangedDelegate(double oldValue, double newValue);
}
