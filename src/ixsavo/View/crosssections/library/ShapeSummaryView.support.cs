using System;
using beamer.crosssection.info;
using beamer.model.db;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;

namespace jalrofen.core.config
{
    partial struct theme
    {
        /// <summary>The background the summary's panels are drawn on.</summary>
        public color workingBackground => bg;
        public static bool operator ==(theme a, theme b) => a.Equals(b);
        public static bool operator !=(theme a, theme b) => !a.Equals(b);
    }
}

namespace jalrofen.app
{
    /// <summary>The user's design preferences: the moment of inertia (axis) the beam is designed about.</summary>
    partial class user_design_preferences
    {
        public static readonly user_design_preferences shared = new user_design_preferences();
        public shape_property_key preferred_design_axis_moment_of_inertia = shape_property_key.inertia_xx;
        public void set_preferred_design_axis_moment_of_inertia(shape_property_key key) => preferred_design_axis_moment_of_inertia = key;
    }

    partial struct user_context
    {
        public user_design_preferences user_design_model => user_design_preferences.shared;
    }
}

namespace ixsavo.view.crosssections.library
{
    /// <summary>The summary's shape while none is chosen: no section type, no properties.</summary>
    class NoShapeInfo : ShapeInfo { }

    /// <summary>A button kept clear of the screen's unsafe edges (the notch, rounded corners) while enabled.</summary>
    class PortableSafeAreaView : PortableButton
    {
        public bool enableSafeArea { set => padding = new Padding(value ? 8 : 0); }
    }

    /// <summary>Lays views out in their parent's coordinates, as {x, y, width, height}.</summary>
    class soft_keyboard_layout
    {
        public double[] relative_bounds(double x, double y, double width, double height) => new[] { x, y, width, height };
        public void position<N>(APortableView<N> view, double x, double y, double width, double height) where N : class, INativeView
        {
            if (view != null) view.bounds = relative_bounds(x, y, width, height);
        }
    }

    partial class ShapeSummaryView : PortableGroupView
    {
        static readonly Func<PortableButton> safeAreaFactory = () => new PortableSafeAreaView();
        readonly soft_keyboard_layout softKeyboarding = new soft_keyboard_layout();

        /// <summary>A child view to be: made as the type it is assigned to, tagged and added.</summary>
        struct portable_view_slot
        {
            public ShapeSummaryView parent; public string tag; public Func<PortableButton> factory;
            T add<T>(T view) where T : IPortableView { parent.addSubviews(view); return view; }
            public static implicit operator ShapeSummaryPropertiesView(portable_view_slot s) => s.add(new ShapeSummaryPropertiesView { Tag = s.tag });
            public static implicit operator ShapeSummaryDiagramView(portable_view_slot s) => s.add(new ShapeSummaryDiagramView { Tag = s.tag });
            public static implicit operator PortableButton(portable_view_slot s) { var b = s.factory?.Invoke() ?? new PortableButton(); b.Tag = s.tag; return s.add(b); }
        }

        portable_view_slot AddPortableView(string tag, Func<PortableButton> factory = null) => new portable_view_slot { parent = this, tag = tag, factory = factory };

        void applyTheme(user_context? context) => style();

        void diagramDidTouchDown() => releaseFocus();
    }

    partial class ShapeSummaryPropertiesView : PortableVerticalScrollView
    {
        public double width => bounds[2];
        public double[] relative_bounds(double x, double y, double width, double height) { var b = bounds; return new[] { b[0] + x, b[1] + y, width, height }; }
        /// <summary>Centres the view at (centerX, centerY) of the layout.</summary>
        public void position(soft_keyboard_layout layout, double centerX, double centerY) { var b = bounds; bounds = layout.relative_bounds(centerX - b[2] / 2, centerY - b[3] / 2, b[2], b[3]); }
    }

    partial class ShapeSummaryDiagramView
    {
        theme scheme;
        ShapeInfo shapeInfo;
        public bool isLarge { get; set; }
        public event Action onDown;
        public bool draggable { set => ReceivesDraggableTouch = value; }
        public theme colorScheme { get => scheme; set { scheme = value; if (crossSectionView != null) crossSectionView.outlineColor = value.textColor; } }
        public int degreesClockwise { get => rotationDegrees; set { rotation = value; if (crossSectionView != null) { crossSectionView.degrees = value; crossSectionView.invalidate(); } } }
        public void autoAdjustShapeToFit() => crossSectionView?.invalidate();
        /// <summary>Shows the section: its shape model drawn when its type has one.</summary>
        public void receiveShapeOptions(ShapeInfo shape)
        {
            shapeInfo = shape;
            try { if (crossSectionView != null) crossSectionView.model = beamer.util.CrossSectionHelper.shapeModelFor(shape); } catch (ArgumentException) { crossSectionView.model = null; }
            invalidate();
        }
        protected override void touchesBegan(touch_args args) { base.touchesBegan(args); onDown?.Invoke(); }
    }
}
