using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.laf;
using jalrofen.view;
using JetBrains.Annotations;
using ixsavo.view.design.constants;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor.diagrams.components;
using ixsavo.view.design.diagrams;

namespace ixsavo.view.design.editor
{
    /// <summary>
    ///     A view that contains a collection of diagrams.
    /// </summary>
    internal class DesignVerticalDiagramsView : APortableView, FocusableView
    {
        /// <summary>
        ///     The cross-section results and diagrams controller
        /// </summary>
        [ItemCanBeNull]
        private CrossSectionDiagramsResultsController _crossSectionDiagramsResultsController;

        /// <summary>
        ///     The diagram interaction controller
        /// </summary>
        private DiagramsInteractionController _controller;

        /// <summary>
        /// The design view controller.
        /// </summary>
        [NotNull]
        private BeamDesignViewController _designViewController;

        /// <summary>
        ///     Gets or sets the cross-section results and diagrams controller.
        /// </summary>
        public CrossSectionDiagramsResultsController crossSectionDiagramsResultsController
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the diagram interaction controller.
        /// </summary>
        public DiagramsInteractionController controller
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets or sets the design views controller.
        /// </summary>
        /// <value>
        /// The design view controller.
        /// </value>
        public BeamDesignViewController designViewController
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets the rect for the target.
        /// </summary>
        private rectangle targetRectInWorldCoords
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        ///     Creates the views.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
        }

        /// <summary>
        ///     Restyles the view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
            // Interaction is switched off on every restyle, so it is off again after each style()
            // call.
            AllowsInteraction = false;
        }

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
        }

        /// <summary>
        ///     Touches moved.
        /// </summary>
        /// <param name="args">The args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesMoved(touch_args args)
        {
        }

        /// <summary>
        ///     Touches ended.
        /// </summary>
        /// <param name="args">The args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesEnded(touch_args args)
        {
        }

        /// <summary>
        ///     Touches cancelled.
        /// </summary>
        /// <param name="args">The args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesCancelled(touch_args args)
        {
        }

        #endregion
        #region Paint

        /// <summary>
        ///     Paints the view.
        /// </summary>
        /// <param name="g">The g.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void paint(IGraphics g)
        {
        }

        #endregion
        #region Update

        /// <summary>
        ///     Updates from the view models.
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
        private void onShearStressDiagramTarget()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void onBendingStressDiagramTarget()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void onDeflectionDiagramTarget(rectangle targetRect)
        {
        }
        #endregion
    }
}
