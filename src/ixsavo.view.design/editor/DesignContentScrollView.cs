using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using jalrofen.laf;
using jalrofen.view;
using JetBrains.Annotations;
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

namespace ixsavo.view.design.editor
{
    /// <summary>
    ///     A view that contains the content for the scroll view in the Beam Design view.
    /// </summary>
    /// <seealso cref="jalrofen.view.PortableVerticalScrollView" />
    internal partial class DesignContentScrollView : PortableVerticalScrollView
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

        #region View Interface

        /// <summary>
        ///     Gets or sets the design view controller.
        /// </summary>
        public BeamDesignViewController designViewController
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the annotations view.
        /// </summary>
        public AnnotationsView maybeAnnotationsView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the message view.
        /// </summary>
        private MessageView messageView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the material card view.
        /// </summary>
        public MaterialCardView materialCardView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the geometry card view.
        /// </summary>
        public GeometryCardView geometryCardView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the edit geometry card view.
        /// </summary>
        public EditGeometryCardView editGeometryCardView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the bracing card view.
        /// </summary>
        private BracingCard bracingCard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the limits card view.
        /// </summary>
        public LimitsCard limitsCard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets or sets the load list view.
        /// </summary>
        public InlineLoadListView loadListView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the design beam view.
        /// </summary>
        public DesignBeamView designBeamView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the shear diagram view.
        /// </summary>
        private ShearDiagramView shearDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the moment diagram view.
        /// </summary>
        private MomentDiagramView momentDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the slope diagram view.
        /// </summary>
        private SlopeDiagramView slopeDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the deflection diagram view.
        /// </summary>
        private ixsavo.view.design.editor.diagrams.components.DeflectionDiagramView deflectionDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the shear stress diagram view.
        /// </summary>
        private ShearStressDiagramView shearStressDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the top bending stress diagram view.
        /// </summary>
        private TopBendingStressDiagramView topBendingStressDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the bottom bending stress diagram view.
        /// </summary>
        private BottomBendingStressDiagramView bottomBendingStressDiagramView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets the notes view.
        /// </summary>
        public NotesView maybeNotesView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        ///     Gets or sets whether the view is in read-only mode.
        /// </summary>
        public bool isReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
        
        /// <summary>
        /// Gets or sets whether the view is displaying the right panel.
        /// </summary>
        public bool displayingRightPanel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Called when the view is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            base.create();
        }

        /// <summary>
        ///     Lays out the subviews.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
        }

        /// <summary>
        ///     Lays out the subviews in a single column.
        /// </summary>
        /// <param name="showMessageView">Whether the message view is shown.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void layoutMobileView(bool showMessageView)
        {
        }

        /// <summary>
        ///     Lays out the subviews in two columns.
        /// </summary>
        /// <param name="showMessageView">Whether the message view is shown.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void layoutTwoColumnView(bool showMessageView)
        {
        }

        /// <summary>
        ///     Called when the view model updates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void onUpdateViewModel()
        {
        }

        /// <summary>
        ///     Updates the message-view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void maybeUpdateMessageView()
        {
        }

        /// <summary>
        ///     Updates the material and geometry cards.
        /// </summary>
        /// <param name="sender">The sender.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateGeometryCards(APortableView sender)
        {
        }

        /// <summary>
        ///     Re-construct the view for the inline loads panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateInlineLoadList()
        {
        }

        #endregion
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rebuildChildren(
            bool countChanged
        )
        {
        }
    }
}
