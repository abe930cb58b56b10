using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.laf;
using jalrofen.vectors;
using jalrofen.view;
using JetBrains.Annotations;
using ixsavo.model.design;
using ixsavo.model.solver;
using ixsavo.view.design.bracingcard;
using ixsavo.view.design.cantileveredloadscard;
using ixsavo.view.design.controller;
using ixsavo.view.design.geometrycard;
using ixsavo.view.design.inlineloadpanel;
using ixsavo.view.design.limitscard;
using ixsavo.view.design.materialcard;
using ixsavo.view.design.messageview;
using ixsavo.view.design.modeselector;
using ixsavo.view.style;
using ixsavo.view.design.editor.diagrams;
using ixsavo.view.design.editor.diagrams.components;
using ixsavo.view.design.presets;
using ixsavo.view.design.toprightpanel;
using ixsavo.view.home;
using jalrofen.app;

namespace ixsavo.view.design.editor
{
    /// <summary>
    ///     A view that contains the content for the scroll view in the Beam Design view.
    /// </summary>
    /// <seealso cref="jalrofen.view.PortableVerticalScrollView" />
    internal class DesignContentScrollView : PortableVerticalScrollView
    {
        /// <summary>
        /// Whether LTB is enabled.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        private readonly bool enableLTB;

        /// <summary>
        ///     The design view controller.
        /// </summary>
        private BeamDesignViewController _designViewController;

        /// <summary>
        ///     The annotations view.
        /// </summary>
        private AnnotationsView _annotationsView;

        /// <summary>
        ///     The message view.
        /// </summary>
        private MessageView _messageView;

        /// <summary>
        ///     The material card view.
        /// </summary>
        private MaterialCardView _materialCardView;

        /// <summary>
        ///     The geometry card view.
        /// </summary>
        private GeometryCardView _geometryCardView;

        /// <summary>
        ///     The edit geometry card view.
        /// </summary>
        private EditGeometryCardView _editGeometryCardView;

        /// <summary>
        ///     The bracing card view.
        /// </summary>
        private BracingCard _bracingCard;

        /// <summary>
        ///     The limits card view.
        /// </summary>
        private LimitsCard _limitsCard;

        /// <summary>
        ///     The inline load card.
        /// </summary>
        private InlineLoadListView _loadListView;

        /// <summary>
        ///     The design beam view.
        /// </summary>
        private DesignBeamView _designBeamView;

        /// <summary>
        ///     The shear diagram view.
        /// </summary>
        private ShearDiagramView _shearDiagramView;

        /// <summary>
        ///     The moment diagram view.
        /// </summary>
        private MomentDiagramView _momentDiagramView;

        /// <summary>
        ///     The slope diagram view.
        /// </summary>
        private SlopeDiagramView _slopeDiagramView;

        /// <summary>
        ///     The deflection diagram view.
        /// </summary>
        private ixsavo.view.design.editor.diagrams.components.DeflectionDiagramView _deflectionDiagramView;

        /// <summary>
        ///     The shear stress diagram view.
        /// </summary>
        private ShearStressDiagramView _shearStressDiagramView;

        /// <summary>
        ///     The top bending stress diagram view.
        /// </summary>
        private TopBendingStressDiagramView _topBendingStressDiagramView;

        /// <summary>
        ///     The bottom bending stress diagram view.
        /// </summary>
        private BottomBendingStressDiagramView _bottomBendingStressDiagramView;

        /// <summary>
        ///     The notes view.
        /// </summary>
        private NotesView _notesView;

        /// <summary>
        /// The upgrade placement view.
        /// </summary>
        private ixsavo.view.components.UpgradePlacementView maybePlacement;
        
        /// <summary>
        /// Made only when there is a controller. It is the right column's last row, 60 high.
        /// </summary>
        private ixsavo.view.components.SponsorsContactView sponsorsContactView;

        private bool cantileverOverridden;

        private bool overlapOverridden;

        /// <summary>
        /// The old solver output properties.
        /// </summary>
        [CanBeNull]
        private solver_output_flags? oldProps;

        /// <summary>
        /// Whether the layout has been initialized. 
        /// </summary>
        private bool layoutInitialized;

        /// <summary>
        /// Whether to display the load list.
        /// </summary>
        public bool showLoadList;

        /// <summary>
        /// Whether the view is read-only; whether the right panel is displayed.
        /// </summary>
        private bool _isReadOnly, _displayingRightPanel;

        /// <summary>
        /// The space around and between the cards.
        /// </summary>
        private const double spacing = 16;

        #region View Interface

        /// <summary>
        ///     Gets or sets the design view controller.
        /// </summary>
        public BeamDesignViewController designViewController
        {
            // The view-interface properties are write-only. create() assigns the cards through
            // them, and everything else reads the backing fields, which stay null for any card
            // that was not made.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _designViewController = value; }
        }

        /// <summary>
        ///     Gets or sets the annotations view.
        /// </summary>
        public AnnotationsView maybeAnnotationsView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _annotationsView = value; }
        }

        /// <summary>
        ///     Gets or sets the message view.
        /// </summary>
        private MessageView messageView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _messageView = value; }
        }

        /// <summary>
        ///     Gets or sets the material card view.
        /// </summary>
        public MaterialCardView materialCardView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _materialCardView = value; }
        }

        /// <summary>
        ///     Gets or sets the geometry card view.
        /// </summary>
        public GeometryCardView geometryCardView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _geometryCardView = value; }
        }

        /// <summary>
        ///     Gets or sets the edit geometry card view.
        /// </summary>
        public EditGeometryCardView editGeometryCardView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _editGeometryCardView = value; }
        }

        /// <summary>
        ///     Gets or sets the bracing card view.
        /// </summary>
        private BracingCard bracingCard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _bracingCard = value; }
        }

        /// <summary>
        ///     Gets or sets the limits card view.
        /// </summary>
        public LimitsCard limitsCard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _limitsCard = value; }
        }

        /// <summary>
        /// Gets or sets the load list view.
        /// </summary>
        public InlineLoadListView loadListView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _loadListView = value; }
        }

        /// <summary>
        ///     Gets or sets the design beam view.
        /// </summary>
        public DesignBeamView designBeamView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _designBeamView = value; }
        }

        /// <summary>
        ///     Gets or sets the shear diagram view.
        /// </summary>
        private ShearDiagramView shearDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _shearDiagramView = value; }
        }

        /// <summary>
        ///     Gets or sets the moment diagram view.
        /// </summary>
        private MomentDiagramView momentDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _momentDiagramView = value; }
        }

        /// <summary>
        ///     Gets or sets the slope diagram view.
        /// </summary>
        private SlopeDiagramView slopeDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _slopeDiagramView = value; }
        }

        /// <summary>
        ///     Gets or sets the deflection diagram view.
        /// </summary>
        private ixsavo.view.design.editor.diagrams.components.DeflectionDiagramView deflectionDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _deflectionDiagramView = value; }
        }

        /// <summary>
        ///     Gets or sets the shear stress diagram view.
        /// </summary>
        private ShearStressDiagramView shearStressDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _shearStressDiagramView = value; }
        }

        /// <summary>
        ///     Gets or sets the top bending stress diagram view.
        /// </summary>
        private TopBendingStressDiagramView topBendingStressDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _topBendingStressDiagramView = value; }
        }

        /// <summary>
        ///     Gets or sets the bottom bending stress diagram view.
        /// </summary>
        private BottomBendingStressDiagramView bottomBendingStressDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _bottomBendingStressDiagramView = value; }
        }

        /// <summary>
        ///     Gets or sets the notes view.
        /// </summary>
        public NotesView maybeNotesView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _notesView = value; }
        }

        /// <summary>
        ///     Gets or sets whether the view is in read-only mode.
        /// </summary>
        public bool isReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _isReadOnly = value; }
        }
        
        /// <summary>
        /// Gets or sets whether the view is displaying the right panel.
        /// </summary>
        public bool displayingRightPanel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _displayingRightPanel = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Called when the view is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            // The base runs first. Only then are the cards made and added, and the first
            // onUpdateViewModel sent.
            base.create();
            // The material and limits cards are made even without a controller. Without one they
            // are the only cards, since every other field stays null and both columns skip null
            // rows.
            materialCardView = new MaterialCardView { designViewController = _designViewController, isReadOnly = _isReadOnly };
            limitsCard = new LimitsCard { designViewController = _designViewController, isReadOnly = _isReadOnly };
            if (_designViewController != null)
            {
                messageView = new MessageView();
                maybeAnnotationsView = new AnnotationsView { designViewController = _designViewController };
                geometryCardView = new GeometryCardView { designViewController = _designViewController, isReadOnly = _isReadOnly };
                editGeometryCardView = new EditGeometryCardView { designViewController = _designViewController, isReadOnly = _isReadOnly };
                // Without LTB the bracing card stays null, and the controller gets null as its
                // bracingCard below.
                if (enableLTB)
                    bracingCard = new BracingCard { designViewController = _designViewController, isReadOnly = _isReadOnly };
                // showLoadList is read only here. Setting it after create() (displayNodeLoadPlot)
                // does not make the load list.
                if (showLoadList)
                    loadListView = new InlineLoadListView { designViewController = _designViewController };
                designBeamView = new DesignBeamView { designViewController = _designViewController, displayingRightPanel = _displayingRightPanel };
                shearDiagramView = new ShearDiagramView { designViewController = _designViewController, isReadOnly = _isReadOnly };
                momentDiagramView = new MomentDiagramView { designViewController = _designViewController, isReadOnly = _isReadOnly };
                slopeDiagramView = new SlopeDiagramView { designViewController = _designViewController, isReadOnly = _isReadOnly };
                deflectionDiagramView = new ixsavo.view.design.editor.diagrams.components.DeflectionDiagramView { designViewController = _designViewController, isReadOnly = _isReadOnly };
                shearStressDiagramView = new ShearStressDiagramView { designViewController = _designViewController, isReadOnly = _isReadOnly };
                topBendingStressDiagramView = new TopBendingStressDiagramView { designViewController = _designViewController, isReadOnly = _isReadOnly };
                bottomBendingStressDiagramView = new BottomBendingStressDiagramView { designViewController = _designViewController, isReadOnly = _isReadOnly };
                maybeNotesView = new NotesView { designViewController = _designViewController };
                maybePlacement = new ixsavo.view.components.UpgradePlacementView();
                sponsorsContactView = new ixsavo.view.components.SponsorsContactView();
                // These hooks let the controller relayout, refresh and update the message and
                // geometry cards of this view. They are set before any of them can be called from
                // here.
                _designViewController.relayoutScrollView = LayoutSubviews;
                _designViewController.refreshAnnotationViews = onUpdateViewModel;
                _designViewController.invalidateScrollViewAndMessageViewCallback = maybeUpdateMessageView;
                _designViewController.invalidateScrollViewGeometryCardsCallback = updateGeometryCards;
                // The controller holds the very cards made above, so both sides update the same
                // instances.
                _designViewController.shearDiagram = _shearDiagramView;
                _designViewController.momentDiagram = _momentDiagramView;
                _designViewController.deflectionDiagram = _deflectionDiagramView;
                _deflectionDiagramView.set_limit((design as BeamAnalysisFile)?.limits?.deflectionLimitDenominator); // the design loaded before its cards were made
                _designViewController.steelProperties = _materialCardView;
                _designViewController.bracingCard = _bracingCard;
                _designViewController.slopeDiagram = _slopeDiagramView;
                _designViewController.shearStressDiagram = _shearStressDiagramView;
                _designViewController.topBendingStressDiagram = _topBendingStressDiagramView;
                _designViewController.bottomBendingStressDiagram = _bottomBendingStressDiagramView;
            }
            // The columns hold null where no card was made, so nulls are dropped before adding.
            addSubviews(leftColumn.Concat(rightColumn).Select(row => row.view).Where(view => view != null).ToArray());
            // The overlay is added after the cards. It reads diagramCards at that moment, so every
            // diagram card must already exist.
            addDiagramsOverlay();
            // The first update comes once every card exists. layoutInitialized is still false, so
            // the message update here does not lay out yet.
            onUpdateViewModel();
        }

        /// <summary>
        ///     The design shown: the controller's, else the designData's.
        /// </summary>
        private BeamAnalysisModel design => _designViewController?.model.design ?? _designData.design;

        /// <summary>
        ///     The left column's cards (the message, the beam and its results) with their heights; null where there is none.
        /// </summary>
        private (IPortableView view, double height)[] leftColumn => new (IPortableView, double)[]
        {
            (topToolbar, 44), (_messageView, 56), (_annotationsView, 96), (_designBeamView, 300), (_loadListView, 200),
            (_shearDiagramView, 180), (_momentDiagramView, 180), (_slopeDiagramView, 180), (_deflectionDiagramView, 180),
            (_shearStressDiagramView, 180), (_topBendingStressDiagramView, 180), (_bottomBendingStressDiagramView, 180)
        };

        /// <summary>
        ///     The right column's cards (material, section, limits, notes) with their heights; null where there is none.
        /// </summary>
        private (IPortableView view, double height)[] rightColumn => new (IPortableView, double)[]
        {
            (_materialCardView, 316), (_geometryCardView, 160), (_editGeometryCardView, 320), (_bracingCard, 80),
            (_limitsCard, 120), (_notesView, 120), (maybePlacement, 60), (sponsorsContactView, 60)
        };

        /// <summary>
        ///     Stacks the given cards down a column from y, each at its height, skipping those there are none of (and the message unless shown).
        /// </summary>
        /// <returns>The column's bottom.</returns>
        private double stack(IEnumerable<(IPortableView view, double height)> rows, double x, double y, double width, bool showMessageView)
        {
            foreach (var (view, height) in rows)
            {
                // A null card takes no space. The message view takes no space either while it is
                // hidden, so the cards below move up by its 56 plus the spacing.
                if (view == null || (view == _messageView && !showMessageView))
                    continue;
                view.frame = new rectangle(x, y, width, height);
                // The card lays itself out only after its new frame is set, so it sees its final
                // size.
                view.onLayoutSubviews();
                // Spacing follows every row, including the last. From y 16 with rows of 44 and 56,
                // rows go at 16 and 76, and 148 is returned. The trailing 16 becomes the bottom
                // margin.
                y += height + spacing;
            }
            return y;
        }

        /// <summary>
        ///     Lays out the subviews.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            // The message shows only when there are output flags and they say not to display
            // results. With no results yet (null flags) it stays hidden. This test must match the
            // one in maybeUpdateMessageView.
            var showMessageView = oldProps is solver_output_flags flags && !flags.displayResults;
            // The view is hidden as well as skipped by stack, so it is not left showing at an old
            // frame.
            if (_messageView != null)
                _messageView.hidden = !showMessageView;
            if (ViewFrame.isCurrentDeviceMobile)
                layoutMobileView(showMessageView);
            else
                layoutTwoColumnView(showMessageView);
            // This comes after the columns, because the overlay's frame is taken from the diagram
            // cards' new frames.
            layoutDiagramsOverlay();
            // maybeUpdateMessageView relays out only from here on. Before the first layout it
            // leaves that to this method.
            layoutInitialized = true;
        }

        /// <summary>
        ///     Lays out the subviews in a single column.
        /// </summary>
        /// <param name="showMessageView">Whether the message view is shown.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void layoutMobileView(bool showMessageView)
        {
            // Everything goes in one column at x 16, 32 narrower than the view. A 375 wide view
            // gives cards 343 wide.
            var bottom = stack(leftColumn.Concat(rightColumn), spacing, spacing, frame.width - 2 * spacing, showMessageView);
            contentSize = new Vector(frame.width, bottom);
        }

        /// <summary>
        ///     Lays out the subviews in two columns.
        /// </summary>
        /// <param name="showMessageView">Whether the message view is shown.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void layoutTwoColumnView(bool showMessageView)
        {
            // Three gaps share the width: left, middle and right. A 1000 wide view gives columns
            // (1000 - 48) / 2 = 476, the right one at x 32 + 476 = 508.
            var columnWidth = (frame.width - 3 * spacing) / 2;
            // The content is as tall as the taller column.
            var bottom = Math.Max(stack(leftColumn, spacing, spacing, columnWidth, showMessageView),
                stack(rightColumn, 2 * spacing + columnWidth, spacing, columnWidth, showMessageView));
            contentSize = new Vector(frame.width, bottom);
        }

        /// <summary>
        ///     Called when the view model updates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void onUpdateViewModel()
        {
            // A null sender means no card started this update.
            updateGeometryCards(null);
            // The limits card gets null when the design is not a BeamAnalysisFile.
            _limitsCard?.receiveProps(design is BeamAnalysisFile file ? file.limits ?? new limits_model() : null); // a design with no limits yet takes one typed
            _bracingCard?.applyUpdate();
            _annotationsView?.onUpdateViewModel();
            _designBeamView?.onUpdateViewModel();
            _notesView?.onUpdateViewModel();
            updateInlineLoadList();
            // The message is checked last, after the cards have taken the design.
            maybeUpdateMessageView();
        }

        /// <summary>
        ///     Updates the message-view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void maybeUpdateMessageView()
        {
            // This is null without a controller or before there are full results.
            var props = _designViewController?.calculationController.fullResults?.outputFlags;
            // Unchanged flags, including null to null, return early so each change relays out
            // once. Without a message view oldProps is never set, so the view stays hidden.
            if (_messageView == null || Equals(props, oldProps))
                return;
            // oldProps is stored before the relayout, since LayoutSubviews reads it to show or
            // hide the message.
            oldProps = props;
            // Only the first cause shows: a missing support wins over instability, and instability
            // wins over the generic message.
            _messageView.viewModel = props is solver_output_flags flags && !flags.displayResults
                ? new message_view_view_model
                {
                    message = !flags.hasSupports ? "Add a support to the beam." : flags.isUnstable ? "The beam is unstable: add or change its supports." : "No solution was found for this beam.",
                    icon = new Bitmap(16, 16, 1),
                    margin = 8
                }
                : (message_view_view_model?)null;
            // Before the first layout this is skipped. The first LayoutSubviews then reads
            // oldProps itself.
            if (layoutInitialized)
                LayoutSubviews();
        }

        /// <summary>
        ///     Updates the material and geometry cards.
        /// </summary>
        /// <param name="sender">The sender.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateGeometryCards(APortableView sender)
        {
            // The material card takes the whole design, the controller's when there is one, else
            // designData's.
            _materialCardView?.receiveProps(design);
            _geometryCardView?.applyUpdate();
            // The sender is passed through, so the edit card knows which view started the change.
            // It is null from onUpdateViewModel.
            _editGeometryCardView?.applyUpdate(sender);
        }

        /// <summary>
        ///     Re-construct the view for the inline loads panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateInlineLoadList()
        {
            // The load list calls back into rebuildChildren once it has rebuilt its rows.
            _loadListView?.updateViewModels(rebuildChildren);
        }

        #endregion
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rebuildChildren(
            bool countChanged
        )
        {
            // Called only as the load list's callback, so _loadListView is set here. The list
            // always relays out its own rows.
            _loadListView.LayoutSubviews();
            // The whole content is relaid out only when the number of loads changed.
            if (countChanged)
                LayoutSubviews();
        }

        /// <summary>
        ///     The design shown: an empty editor until one is set.
        /// </summary>
        private design_editor_model_data _designData = new design_editor_model_data();

        /// <summary>
        ///     The plot shown in the left plot area.
        /// </summary>
        public PlotType shownPlotType { get; private set; }

        /// <summary>
        ///     Gets or sets the design shown; a new design keeps the editor's selection model.
        /// </summary>
        public design_editor_model_data designData
        {
            get { return _designData; }
            set
            {
                // The value must not be null. It takes over the current selection model before it
                // replaces the old data, so the selection survives a new design.
                value.selectionModel = _designData.selectionModel;
                _designData = value;
                if (_designViewController != null) // shown in the user's current units, notation and moment sign, as the design screen shows its design
                {
                    var user = _designViewController.userContext;
                    // Display settings are copied from the user context on each set, so a design
                    // shown later follows any change made to them meanwhile.
                    _designViewController.viewsBuilt = true;
                    _designViewController.flipMoment = user.flipMomentSign;
                    _designViewController.notation = user.numberDisplayNotation;
                    _designViewController.userUnits = user.units;
                }
                // The load comes before onUpdateViewModel. With a controller, design reads the
                // controller's model and not designData, so the cards must see the loaded design.
                _designViewController?.viewModelController.load(value.design);
                onUpdateViewModel();
                // Only a repaint is asked for here; no layout is done.
                invalidate();
            }
        }

        /// <summary>
        ///     Shows the given plot in the left plot area.
        /// </summary>
        public void showPlotType(PlotType plotType)
        {
            // Only the stored type changes, followed by a repaint.
            shownPlotType = plotType;
            invalidate();
        }

        /// <summary>
        ///     Shows the loads put on the beam: the load list.
        /// </summary>
        public void displayNodeLoadPlot()
        {
            // This takes effect only if it comes before create(). The load list is made nowhere
            // else.
            showLoadList = true;
        }

        /// <summary>
        ///     Clears the interaction of every focusable view it holds but the given one.
        /// </summary>
        public void releaseControlsExcept(FocusableView sender)
        {
            // Only subviews that are FocusableView are asked, and the overlay is one of them. Each
            // decides itself whether it is the sender.
            foreach (var view in subviews)
                (view as FocusableView)?.triggerClearInteractionConditionally(sender);
        }

        /// <summary>
        ///     The diagrams view laid over the diagram cards: a touch on the position ruler there moves it
        ///     (the design screen's diagrams controller).
        /// </summary>
        private DesignDiagramsView diagramsOverlay;

        /// <summary>
        /// There is no overlay without a controller. Layout then skips it, since diagramsOverlay
        /// stays null.
        /// </summary>
        private void addDiagramsOverlay()
        {
            if (_designViewController == null)
                return;
            diagramsOverlay = new DesignDiagramsView { controller = _designViewController.diagramsInteractionController, cards = diagramCards };
            // The controller repaints the overlay through this hook whenever the interaction
            // changes.
            _designViewController.diagramsInteractionController.invalidateHook = diagramsOverlay.invalidate;
            addSubviews(diagramsOverlay);
        }

        /// <summary>
        ///     The diagram cards (those there are).
        /// </summary>
        private IPortableView[] diagramCards => new IPortableView[] { _shearDiagramView, _momentDiagramView, _slopeDiagramView, _deflectionDiagramView, _shearStressDiagramView, _topBendingStressDiagramView, _bottomBendingStressDiagramView }
            .Where(card => card != null).ToArray();

        /// <summary>
        ///     The overlay spans the diagram cards; the ruler spans it, in its own coordinates.
        /// </summary>
        private void layoutDiagramsOverlay()
        {
            // Frames are read after the columns were stacked, so they are this layout's frames.
            var cards = diagramCards.Select(card => card.frame).ToArray();
            // With no overlay or no diagram cards, the ruler frame is left as it was.
            if (diagramsOverlay == null || cards.Length == 0)
                return;
            // The span runs from the top card's top to the lowest card's bottom, gaps included.
            // Seven cards 180 high with 16 between them give 7 × 180 + 6 × 16 = 1356.
            double top = cards.Min(f => f.y), bottom = cards.Max(f => f.y + f.height);
            // The x and width come from the first card. All diagram cards are in the left column,
            // which holds one x and width in either layout.
            diagramsOverlay.frame = new rectangle(cards[0].x, top, cards[0].width, bottom - top);
            // The ruler sits at the overlay's origin, in the overlay's own coordinates rather than
            // the scroll view's.
            _designViewController.diagramsRulerFrame = new rectangle(0, 0, cards[0].width, bottom - top);
            // The frame was set on the line above, so Value has a value here.
            _designViewController.diagramsView._layout(_designViewController.diagramsRulerFrame.Value);
        }

        /// <summary>
        ///     The user's context; the view the design screen puts behind the content (made once the content has its native view).
        /// </summary>
        private readonly user_context _userContext;
        /// <summary>
        /// This may be null, as with the parameterless constructor. Then there is no background
        /// view.
        /// </summary>
        private readonly Func<DesignContentScrollView, IPortableView> makeBackgroundView;
        private IPortableView backgroundView;

        /// <summary>
        /// This leaves no user context and no background view.
        /// </summary>
        public DesignContentScrollView()
        {
        }

        public DesignContentScrollView(user_context userContext, Func<DesignContentScrollView, IPortableView> makeBackgroundView)
        {
            _userContext = userContext;
            this.makeBackgroundView = makeBackgroundView;
        }

        /// <summary>
        /// The background view is made after the base's onCreate, and at most once per onCreate.
        /// </summary>
        public override void onCreate()
        {
            base.onCreate();
            backgroundView = makeBackgroundView?.Invoke(this);
        }

        /// <summary>
        ///     The frame of the content scrolled: its size, placed where the scroll offset puts it.
        /// </summary>
        public rectangle scrollableContentFrame =>
            new rectangle(frame.x - (contentOffset?.x ?? 0), frame.y - (contentOffset?.y ?? 0), contentSize?.x ?? frame.width, contentSize?.y ?? frame.height);

        /// <summary>
        ///     The design screen's top toolbar (DesignView puts it among the content): the left column's first row.
        /// </summary>
        private IPortableView topToolbar => subviews.OfType<DesignViewTopToolbar>().FirstOrDefault();

        /// <summary>
        ///     The view that holds the content: the scroll view itself.
        /// </summary>
        public DesignContentScrollView contentContainer => this;

        /// <summary>
        ///     The content view (the home preview's calls): the scroll view itself.
        /// </summary>
        public DesignContentScrollView contentView => this;

        /// <summary>
        ///     The left plot area, that shows the plot chosen (showPlotType): the scroll view itself.
        /// </summary>
        public DesignContentScrollView leftPlotArea => this;

        /// <summary>
        /// Single and list adds go through addSubviews. The list is copied to an array first.
        /// </summary>
        public void addSubview(IPortableView view) => addSubviews(view);

        public void addRange(List<IPortableView> views) => addSubviews(views.ToArray());

        /// <summary>
        ///     The part of the screen the scroll view shows: its frame.
        /// </summary>
        public rectangle viewportFrame => frame;

        /// <summary>
        /// The content area is the frame, the same as viewportFrame.
        /// </summary>
        public rectangle viewportContentArea => frame;

        /// <summary>
        /// This is the same frame as scrollableContentFrame, under another name.
        /// </summary>
        public rectangle scrollContentFrame => scrollableContentFrame;

        /// <summary>
        ///     The scroll position: setting it scrolls the content there.
        /// </summary>
        public Vector positionInScrollerDimension
        {
            // This reads the scroll view's own contentOffset.
            get => contentOffset;
            // Setting goes through onScrolled, so it moves the content as a scroll would.
            set => onScrolled(value);
        }
    }
}
