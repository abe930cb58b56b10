/*
 * Shows a beam design read-only, with a DesignContentScrollView above two half-width buttons that
 * switch its left plot area between deflection and sensitivity. userContext must be set before
 * create, because styling the buttons reads the theme from it; appController is also handed to the
 * content view there. The buttons start disabled and are enabled by releaseFocus or when a control
 * takes focus. Each click switches the plot, then lays out the content view and then this view.
 */
using System;
using Beamer.structural.views;
using beamer.view.design;
using beamer.view.design.editor;
using jalrofen;
using jalrofen.animation;
using jalrofen.core.utils;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.app;
using ixsavo.model.design;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.util;
using jalrofen.core.config;

namespace ixsavo.view.home
{
    internal class ReadOnlyDesignView : PortableGroupView
    {
        user_context _userContext;
        public DesignContentScrollView contentScrollView;
        LabelButtonUIViewEx leftButton;
        LabelButtonUIViewEx rightButton;
        BeamDesignViewController _appController;

        public user_context userContext { set { _userContext = value; } }
        public BeamDesignViewController appController { set { _appController = value; } }

        /// <summary>
        /// Height kept free at the bottom for the buttons. It equals buttonsHeight in
        /// LayoutSubviews, so the content and the buttons meet.
        /// </summary>
        const double bottomHeight = 20;

        /// <summary>
        /// Read from the user context on each access, so a null context fails here.
        /// </summary>
        theme theme => _userContext.currentTheme;

        public override void create()
        {
            contentScrollView = new DesignContentScrollView();
            contentScrollView.isReadOnly = true;
            contentScrollView.designViewController = _appController;
            // Gives the preview its own selection model.
            contentScrollView.designData.selectionModel = new SelectionModel();

            leftButton = new LabelButtonUIViewEx();
            styleLeftRightButton(leftButton);
            leftButton.Text = "Deflection";

            rightButton = new LabelButtonUIViewEx();
            styleLeftRightButton(rightButton);
            rightButton.Text = "Sensitivity";

            base.create();
            Add(contentScrollView);
            Add(leftButton);
            Add(rightButton);
        }

        public override void style()
        {
        }

        public override void wireEvents()
        {
            // The node-load plot is shown as wiring starts.
            contentScrollView.contentView.displayNodeLoadPlot();

            leftButton.onClick += (_) =>
            {
                contentScrollView.contentView.leftPlotArea.showPlotType(PlotType.deflection);
                releaseFocus();

                contentScrollView.contentView.LayoutSubviews();

                // Important: needed to register correct subview click positions
                relayout();
            };

            rightButton.onClick += (_) =>
            {
                contentScrollView.contentView.leftPlotArea.showPlotType(PlotType.sensitivity);
                releaseFocus();

                contentScrollView.contentView.LayoutSubviews();

                // Important: needed to register correct subview click positions
                relayout();
            };
        }

        public override void unwireEvents()
        {
            contentScrollView.unwireEvents();
        }

        public override void LayoutSubviews()
        {
            var _frame = Frame;

            jalrofen_dispatch.sync(() =>
            {
                contentScrollView.Frame = new rectangle(0, 0, _frame.width, _frame.height - bottomHeight);

                var buttonsHeight = 20;
                // Example: a 400-wide frame gives two 199-wide buttons, the right one starting at
                // x 200, leaving a 1-point line between them.
                var rectangleWidth = (_frame.width / 2) - 1; // Half the width minus the middle boundary
                var bottomLeftRect = new rectangle(0, _frame.height - buttonsHeight,
                    rectangleWidth, buttonsHeight);
                var bottomRightRect = bottomLeftRect.translate_x(rectangleWidth + 1); // Width of the boundary line

                leftButton.Frame = bottomLeftRect;
                rightButton.Frame = bottomRightRect;

                // The content view is laid out again once its frame has changed.
                contentScrollView.contentView.LayoutSubviews();
            });
        }

        public override void releaseFocus()
        {
            // Releases focus in the content view, then enables the plot buttons.
            contentScrollView.releaseFocus();
            enablePlotButtons();
        }

        void styleLeftRightButton(LabelButtonUIViewEx btn)
        {
            btn.isEnabled = false;
            btn.TextFont = Font.Cached("", 12.0, true);
            btn.BackgroundColor = theme.SecondaryBackgroundColor;
            btn.TextColor = theme.SecondaryTextColor;
            // The selected colours equal the normal ones, so selection doesn't change a button's
            // look.
            btn.selected_TextColor = btn.TextColor;
            btn.selected_BackgroundColor = theme.SecondaryBackgroundColor;
        }

        void enablePlotButtons()
        {
            leftButton.isEnabled = true;
            rightButton.isEnabled = true;
        }

        /// <summary>
        /// Releases every other control in the content view, enables the plot buttons and lays this
        /// view out again.
        /// </summary>
        private void handleFocusAcquired(FocusableView sender)
        {
            contentScrollView.contentView.releaseControlsExcept(sender);
            enablePlotButtons();
            LayoutSubviews();
        }

        private void showInputPanel(FocusableView excludedView)
        {
            var first_controller = new PanelController();
            // The panel is created with the default title and wired to this view.
            var panel = new input_panel(_title: beamer.localization.Strings.Default, _controller: first_controller,
                _top_view: null);

            panel.wireEvents(this);
        }

        private void createNewModel()
        {
            // appController must be set.
            _appController.CreateNewModel();
        }

        private void doNothing()
        {
            
        }

        private void onLimitsChanged(limits_model _)
        {
            // The content view is laid out before its scroll view.
            contentScrollView.contentView.LayoutSubviews();

            contentScrollView.LayoutSubviews();
        }

        /// <summary>
        /// These adapters fit click-handler signatures. The casts throw InvalidCastException when
        /// the sender is not a FocusableView.
        /// </summary>
        private void handleFocusAcquiredClick(IPortableView sender) => handleFocusAcquired((FocusableView)sender);
        private void showInputPanelClick(IPortableView sender) => showInputPanel((FocusableView)sender);
        private void createNewModelClick(IPortableView sender) => createNewModel();
        private void doNothingClick(IPortableView sender) => doNothing();
    }
}
