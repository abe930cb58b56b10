using System;

namespace jalrofen.view
{
    /// <summary>
    /// Marks a reference to an owner (a controller, a portable view) that must not keep the owner alive.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    sealed class WeakAttribute : Attribute
    {
    }
}
