/*
 * Adapts a portable view of type V to a native controller. Setters supply the native controller,
 * activity props, context data and user context. initializeNativeController then pushes the view,
 * menu settings and theme to the native side, and createAndSetNativeView installs a view built by
 * the app's shared view factory. Lifecycle hooks are empty virtuals for subclasses to fill in, and
 * destroy unwires events. Back navigation goes through pop, and goBackIfAllowed asks the native
 * controller first unless it is forced.
 */
using System;
using System.Collections.Generic;
using jalrofen.activity;
using System.Linq;
using jalrofen.app;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.data.xml;
using jalrofen.drawing;
using jalrofen.view.data;
using jalrofen.model;
using jalrofen.vectors;
using jalrofen.util.collections;

namespace jalrofen.view
{
    class PortableController<V> : IPortableController where V : IPortableView
    {
        [Weak]
        INativeController _nativeController;
        public INativeController nativeController
        {
            set
            {
                _nativeController = value;
            }
        }

        V _view;
        public V view
        {
            get
            {
                // The first read creates V through its parameterless constructor. Later reads
                // return that same instance unless a new one is assigned.
                if (_view == null)
                    _view = Activator.CreateInstance<V>();
                return _view;
            }
            set
            {
                _view = value;
            }
        }

        activity_props _props;
        public activity_props props
        {
            set
            {
                _props = value;
            }
        }

        string _contextData;
        public string contextData
        {
            set
            {
                _contextData = value;
            }
        }

        protected user_context _userContext;
        public user_context userContext
        {
            get
            {
                return _userContext;
            }
            set
            {
                _userContext = value;
            }
        }

        /// <summary>
        /// Needs nativeController and props set beforehand, since it dereferences both without
        /// checks.
        /// </summary>
        public void initializeNativeController()
        {
            _nativeController.initializeViewControllerAttributes(_view);
            _nativeController.clearViewContents();
            _nativeController.configureWithMenuCustomizations(_props.menuCustomizations);
            _nativeController.enableMenuAnimations = _props.menuAnimationsEnabled;
            _nativeController.returnActivityNextTime = false;

            _nativeController.applyTheme();
        }

        public void createAndSetNativeView(INativeViewFactoryArguments viewFactoryArguments)
        {
            _nativeController.setContentView(App.shared.viewFactory.createView(viewFactoryArguments));
        }

        public virtual void create()
        {
        }

        public virtual void destroy()
        {
            unwireEvents();
        }

        public virtual void wireEvents()
        {
        }

        public virtual void unwireEvents()
        {
        }

        public virtual void initView()
        {
        }

        public virtual void willRotate()
        {   
        }

        public virtual void didRotate()
        {
        }

        public virtual void viewWillAppear()
        {
        }

        public virtual void deviceShaken()
        {
        }

        public void goBackIfAllowed(bool force)
        {
            // When force is true, the check short-circuits and allowBackButton is never called.
            if (force || _nativeController.allowBackButton())
            {
                pop();
            }
        }

        public void pop()
        {
            _nativeController.pop();
        }

        public virtual void onUpdateViewModel()
        {
            // Subviews are updated in the reverse of the order getSubviewsForDFS returns them.
            IEnumerable<IPortableView> subviews = System.Linq.Enumerable.Reverse(_view.getSubviewsForDFS());
            subviews.forEach((IPortableView subview) => subview.onUpdateViewModel());
        }

        public void setContext(object o)
        {
            // The object goes straight to the view's setModel, so the view decides how to use it.
            _view.setModel(o);
        }

        /// <summary>Closes this screen (the section and material libraries close this way), back to the one that opened it.</summary>
        public void dismiss() => pop();
    }
}
