/*
 * Provides two macOS helpers: a page control that records its settings and reports a size of 30
 * points per page, and a share menu that opens the system sharing picker for one URL beside a
 * given view. The page control's setters only store values in fields. shareAction builds a new
 * picker and delegate on every call.
 */
using System;
using AppKit;
using Core.Base.Drawing;
using Foundation;
using jalrofen.core.support;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.vectors;
using ixtaro.osx.view;
using CoreGraphics;
using Core.Base;
using Core.Data;
using Core.Texture;
using Core.Renderer;
using LegacyDataTypes;
using static jalrofen.core.util;

namespace ixtaro.core.osx.view
{
    class NativeOsxPageControl : NativeOsxView, INativePageControl
    {
        int pageCount=0;
        int _currentPage;
        color _color;
        color _currentPageColor;
        Action _valueChanged;
        
        public int pages
        {
            set {
                pageCount = value;
            }
        }

        public Vector requiredSize
        {
            get { 
                // For example, 4 pages give 120 × 30. If pages is never set, pageCount stays 0, so
                // the width is 0 while the height stays 30.
                return new Vector(pageCount * 30.0, 30.0);
            }
        }

        public color color
        {
            set { _color = value; }
        }

        public color currentPageColor
        {
            set { _currentPageColor = value; }
        }

        public Action valueChanged
        {
            set { _valueChanged = value; }
        }
        public int currentPage
        {
            set { _currentPage = value; }
        }
    }
    class NativeOsxShareMenu
    {
        /// <summary>
        /// sourceView must be an NSView, because the explicit cast throws InvalidCastException
        /// otherwise. The picker is anchored to the view's full bounds on its max-X edge.
        /// </summary>
        public static void shareAction(string url, INativeView sourceView) {
            PickerDelegate pickerDelegate = new PickerDelegate();
            pickerDelegate.urlToShare = url;

            NSUrl[] items = new NSUrl[1];
            items[0] = NSUrl.FromString(url);

            NSSharingServicePicker picker = new NSSharingServicePicker(items);
            picker.Delegate = pickerDelegate;
            NSView view = (NSView) sourceView;

            CGRect theRect = new CGRect(0, 0, view.Bounds.Size.Width, view.Bounds.Size.Height);
            picker.ShowRelativeToRect(theRect, view, NSRectEdge.MaxXEdge);
        }

        class PickerDelegate : NSSharingServicePickerDelegate
        {
            string sharedUrl;
            public string urlToShare
            {
                set {
                    // Stores the normalized form of the URL, not the raw string passed to
                    // shareAction.
                    sharedUrl = normalized(value);
                }
            }

            public PickerDelegate() {

            }
        }
    }
}
