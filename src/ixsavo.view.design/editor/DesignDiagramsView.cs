using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.laf;
using jalrofen.view;
using ixsavo.view.design.constants;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.editor.diagrams.components;

namespace ixsavo.view.design.editor
{
    /// <summary>
    ///     A view that contains a collection of diagrams.
    /// </summary>
    internal class DesignDiagramsView : APortableView, FocusableView
    {
        /// <summary>
        ///     The diagram interaction controller
        /// </summary>
        private DiagramsInteractionController _controller;

        /// <summary>
        ///     Whether the touch moved (a drag, not a tap on a card).
        /// </summary>
        private bool _moved;

        /// <summary>
        ///     Gets or sets the diagram interaction controller.
        /// </summary>
        public DiagramsInteractionController controller
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _controller = value; }
        }

        #region Create / Restyle

        /// <summary>
        ///     Creates the views.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            base.create();
        }

        #endregion

        #region Wiring

        /// <summary>
        ///     Called when the sender wants to wire events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
        }

        /// <summary>
        ///     Called when the sender wants to unwire events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
        }

        /// <summary>
        ///     Touches began.
        /// </summary>
        /// <param name="args">The args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesBegan(touch_args args)
        {
            // Every touch starts as a tap, so a drag from an earlier touch does not carry over.
            _moved = false;
            _controller?.TouchStart(args);
        }

        /// <summary>
        ///     Touches moved.
        /// </summary>
        /// <param name="args">The args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesMoved(touch_args args)
        {
            // Any move at all turns the touch into a drag, and the cards then never get it.
            _moved = true;
            _controller?.TouchMove(args);
        }

        /// <summary>
        ///     Touches ended.
        /// </summary>
        /// <param name="args">The args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesEnded(touch_args args)
        {
            // The controller gets the end of every touch, a tap as well as a drag.
            _controller?.TouchEnd(args);
            // A drag is the controller's alone.
            if (_moved) return;
            // A touch that dragged nothing is the card's under it, in its coordinates.
            double x = frame.x + args.location.x, y = frame.y + args.location.y;
            // The overlay's frame and the cards' frames share their holder's coordinates. With the
            // overlay at (16, 620), a touch at (40, 230) is at (56, 850) there. A card at (16,
            // 816) gets (40, 34).
            var card = cards.FirstOrDefault(v => v.frame.contains(x, y));
            // Only the first card hit gets the tap. A tap in the gap between cards goes to none.
            card?.TouchesEnded(new touch_args { location = new jalrofen.vectors.Vector(x - card.frame.x, y - card.frame.y) });
        }

        /// <summary>
        ///     Touches cancelled.
        /// </summary>
        /// <param name="args">The args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesCancelled(touch_args args)
        {
            // Cancelling does not reset _moved. The next touchesBegan does.
            _controller?.TouchCancel();
        }

        #endregion
        #region Layout

        /// <summary>
        ///     Lays out the subviews in this view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
        }

        /// <summary>
        ///     Paints the view.
        /// </summary>
        /// <param name="g">The g.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void paint(IGraphics g)
        {
            // The controller's view does the drawing, and onViewDrawn is called only after it.
            _controller?.view.draw(g);
            onViewDrawn?.Invoke();
        }

        #endregion

        #region Update

        /// <summary>
        ///     Updates from the view model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void onUpdateViewModel()
        {
        }

        #endregion
        #region Methods

        /// <summary>
        ///     Triggers updates when the excluded views is not selected.
        /// </summary>
        /// <param name="excludedView">The excluded views.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void triggerClearInteractionConditionally(FocusableView excludedView)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void onShearDiagramTarget()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void onMomentDiagramTarget(rectangle targetRect)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void onSlopeDiagramTarget()
        {
        }
        #endregion

		/// <summary>
		/// This is called after every paint, once the controller's view has drawn.
		/// </summary>
		public System.Action onViewDrawn { get; set; }
		public System.Action<NativeInterface.Bridge.gesture.gesture_pinch> onSinglePinch { get; set; }
		public double leftMarginWidth { get; set; }
		public double rightMarginWidth { get; set; }
		/// <summary>Where the diagrams are drawn on their page: the view's place there (the margins are the page's room left and right of it).</summary>
		public rectangle diagramArea => frame;
		public jalrofen.config.LightweightUserUnitsFacade userUnits { get; private set; }
		public void setUserUnits(jalrofen.config.LightweightUserUnitsFacade units) { userUnits = units; invalidate(); }
		/// <summary>
		/// Both lists are made once with the view and are never replaced.
		/// </summary>
		public readonly System.Collections.Generic.List<IPortableView> topPlots = new(), bottomPlots = new();
		public FocusableView verifiedPointersViewsHost { get; set; }
		/// <summary>The cards the view lies over, beside it in its holder (a touch that dragged nothing is theirs).</summary>
		public IPortableView[] cards { get; set; } = new IPortableView[0];
		/// <summary>The cross-section's stress plots a stress page shows beside its diagrams.</summary>
		public readonly ixsavo.view.design.shapeeditor.ShearStressPlotView shearStressPlotView = new();
		/// <summary>
		/// Both stress plots are made with the view and are never replaced.
		/// </summary>
		public readonly ixsavo.view.design.shapeeditor.BendingStressPlotView bendingStressPlotView = new();
    }
}
