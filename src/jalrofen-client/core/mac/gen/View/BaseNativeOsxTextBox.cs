/*
 * An abstract macOS text field base that bridges NSTextField to a portable view. Subclasses supply
 * onEditingEnded and onValueChanging. A private delegate, installed by wireEvents (which create
 * calls), forwards the field's editing-ended and text-changed notifications to these hooks.
 * Escape, arriving as cancelOperation:, ends editing and hides the field.
 */
using System;
using System.Runtime.CompilerServices;
using AppKit;
using Foundation;
using jalrofen.drawing;
using jalrofen.utils;
using jalrofen.vectors;
using jalrofen.nativeEvent;

namespace jalrofen.view
{
    internal abstract class BaseNativeOsxTextBox : NSTextField, INativeView
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseNativeOsxTextBox()
        {
        }
		
		private bool internalIgnoreBindings;
		/// <summary>
		/// Kept so unwireEvents can dispose of it; non-null between wireEvents and unwireEvents.
		/// </summary>
		private CustomTextFieldDelegate customDelegate;

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract void onEditingEnded();

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract void onValueChanging();

        private IPortableView _portableView;
        public IPortableView portableView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _portableView;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _portableView = value;
            }
        }

        public INativeView nativeSuperview
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Superview as INativeView;
            }
        }

        public double alpha
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                AlphaValue = value;
            }
        }

        public bool hidden
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Hidden;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Hidden = value;
            }
        }

        public rectangle frame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Frame.toNativeRectangle();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Frame = ccg.CGRectFromRectangle(value);
            }
        }

        private color _backgroundColor;
        public color backgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _backgroundColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _backgroundColor = value;
                // Background drawing is switched off for a colour with alpha 0, so a transparent
                // colour shows what lies behind the field.
                BackgroundColor = value.NSColor;
                DrawsBackground = value.A > 0;
            }
        }

        private bool _userInteractionEnabled = true;
        public bool userInteractionEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _userInteractionEnabled = value;
                // Also sets Enabled, so turning interaction off stops the field from taking input.
                Enabled = value;
            }
        }

        public double cornerRadius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                WantsLayer = true;
                Layer ??= new CoreAnimation.CALayer();
                Layer.CornerRadius = value;
            }
        }

        public virtual color foreground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Text colour uses the colour's own NSColor conversion; it is virtual so
                // subclasses can extend it.
                TextColor = value.NSColor;
            }
        }

        public bool isAnimating
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        public bool isMeasuring
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        /// <summary>
        /// Do we actually let this system be able to accept text
        /// </summary>
        public bool acceptKeyboardEvents
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only Editable changes here; Enabled is driven separately by
                // userInteractionEnabled.
                Editable = value;
            } }

        public INativeView[] subviews
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Only child views that implement INativeView are returned.
                return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OfType<INativeView>(Subviews));
            }
        }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public virtual void wireEvents()
       {
           // Each call makes a new delegate and installs it as the field's delegate. The back
           // reference lets its callbacks reach this field's abstract hooks.
           customDelegate = new CustomTextFieldDelegate();
           customDelegate.maybeParent = this;
           Delegate = customDelegate;
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public virtual void unwireEvents()
       {
           if (customDelegate != null)
           {
               // Disposes of and forgets the delegate, so a second unwire does nothing.
               customDelegate.Dispose();
               customDelegate = null;
           }
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public void addSubviews(INativeView[] views)
       {
           
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public void removeSubview(INativeView view)
       {
           
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public void invalidate()
       {
           
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public void relayout()
       {
           // Asks the coordinator to lay out this view's subviews.
           NativeEventCoordinator.shouldLayoutSubviews(this);
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public void create()
       {
           // Events are wired as soon as the field is created.
           wireEvents();
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public void destroy()
       {
           
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public void performHapticFeedback()
       {
           
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       [Export("cancelOperation:")]
       public void cancelOperation(NSObject sender)
       {
           endEditing();
           Hide();
       }        
       
       [MethodImpl(MethodImplOptions.NoInlining)]
       public void Hide()
       {
           Hidden = true;
       }
       
       [MethodImpl(MethodImplOptions.NoInlining)]
       public void endEditing()
       {
       }
       
       /// <summary>
       /// Internal class that listens to the events for us.
       /// </summary>
       private class CustomTextFieldDelegate : NSTextFieldDelegate
       {
           /// <summary>
           /// The callbacks below forward nothing while this is null.
           /// </summary>
           public BaseNativeOsxTextBox maybeParent;

           [MethodImpl(MethodImplOptions.NoInlining)]
           public CustomTextFieldDelegate()
           {
           }

           [MethodImpl(MethodImplOptions.NoInlining)]
           public override void EditingEnded(NSNotification notification)
           {
               if (maybeParent != null)
               {
                   // Runs when the field's editing session ends.
                   maybeParent.onEditingEnded();
               }
           }

           [MethodImpl(MethodImplOptions.NoInlining)]
           public override void Changed(NSNotification notification)
           {
               if (maybeParent != null)
               {
                   // Runs on each change to the text while editing, before editing ends.
                   maybeParent.onValueChanging();
               }
           }
       }
    }
}
