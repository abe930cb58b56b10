/*
 * Creates the AppKit view for a requested native view interface. The non-generic overload always
 * gives a plain view. The generic overload tests the requested type in a fixed order, returns the
 * first match and throws for any type it does not know.
 */
using System;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
    /// <summary>
    /// Makes the AppKit views that stand for the native view interfaces.
    /// </summary>
    internal class NativeOsxViewFactory : INativeViewFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public INativeView createView(INativeViewFactoryArguments viewFactoryArguments)
        {
            return new NativeOsxView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public N createView<N>(INativeViewFactoryArguments viewFactoryArguments) where N : class, INativeView
        {
            var type = typeof(N);
            // This test comes first, so any type that a plain NativeOsxView already satisfies,
            // such as INativeView, gets the plain view.
            if (type.IsAssignableFrom(typeof(NativeOsxView)))
                return (N)(INativeView)new NativeOsxView();
            if (type == typeof(INativeLabel))
                return (N)(INativeView)new NativeOsxLabel();
            // These tests match the concrete class or any type it derives from or implements, as
            // long as no earlier test caught it.
            if (type.IsAssignableFrom(typeof(NativeOsxCellView)))
                return (N)(INativeView)new NativeOsxCellView();
            if (type.IsAssignableFrom(typeof(HorizontalNativeOsxScrollView)))
                return (N)(INativeView)new HorizontalNativeOsxScrollView();
            if (type.IsAssignableFrom(typeof(VerticalNativeOsxScrollView)))
                return (N)(INativeView)new VerticalNativeOsxScrollView();
            if (type == typeof(INativePageControl))
                return (N)(INativeView)new ixtaro.core.osx.view.NativeOsxPageControl();
            if (type == typeof(INativeViewPagerView))
                return (N)(INativeView)new NativeOsxViewPagerView();
            if (type == typeof(INativeTextBox))
                return (N)(INativeView)new NativeOsxTextBox();
            if (type == typeof(INativeSearchBar))
                return (N)(INativeView)new NativeOsxSearchBar();
            if (type == typeof(INativeTextView))
                return (N)(INativeView)new ixtaro.osx.view.NativeOsxTextView();
            // Any INativeListView<A, B> becomes NativeOsxListView<A, B> with the same type
            // arguments, built through its parameterless constructor.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(INativeListView<,>))
                return (N)Activator.CreateInstance(typeof(NativeOsxListView<,>).MakeGenericType(type.GetGenericArguments()));
            // A type not listed above fails here and does not give null.
            throw new NotSupportedException($"No native view stands for {type.Name}");
        }
    }
}
