using System;
using System.Runtime.CompilerServices;
using AppKit;
using CoreGraphics;

namespace jalrofen.view
{
    internal class NativeOsxController : NSViewController, INativeController
    {
        private readonly string id2;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NativeOsxController()
        {
            id2 = id;
        }

        private NSView view;

        public string id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "not supported yet";
            }
        }

        private IPortableController portableController2;
        public IPortableController portableController
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        public IPortableView portableView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        private Action _popDelegateAction;
        public Action popDelegateAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void wireEvents()
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void unwireEvents()
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LoadView()
        { 
        }
		 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void goBack()
		{
			this.pop(null, null);
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillAppear ()
        {
            this.wireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidDisappear ()
        {
            this.unwireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void viewWillBeUnmounted()
        {
        }
    }
}
