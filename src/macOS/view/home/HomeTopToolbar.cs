/*
 * Builds the home screen's top toolbar: new-frame, edit, export-link, export-PDF, settings and
 * help buttons. create makes and sizes them, style colours them from the light and blue themes,
 * and wireEvents connects clicks. LayoutSubviews places settings and help against the right edge
 * and the export buttons from the left. Whether a design is selected, set through
 * displayEditButton, decides at layout whether the export buttons show and where the edit button
 * goes. Edit opens, through the design controller, the design whose id CardListView holds as
 * selected. The export buttons read the selected preview through closures.
 */
using AppKit;
using Beamer;
using beamer.localization;
using beamer.view.design;
using jalrofen;
using jalrofen.view;
using System.Runtime.InteropServices;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.core.utils;
using jalrofen.drawing;
using Beamer.structural.views;
using ixsavo.model.design;
using ixsavo.view.components;
using ixsavo.view.design.controller;
using UIKit;
using ixsavo.view.crosssections.library;

namespace ixsavo.view.home
{
    class HomeTopToolbar : APortableView
    {
        BeamDesignViewController designController;
        user_context _userContext;
        ExportLinkButton exportLinkButton;
        ExportPdfButton exportPdfButton;
        RoundButtonUIViewEx settingsButton;
        RoundButtonUIViewEx helpButton;
        RoundButtonUIViewEx newFrameButton;

        public RoundRectangleButtonUIViewEx editButton;

        public BeamDesignViewController designViewController { set { designController = value; } }

        public user_context userContext { set { _userContext = value; } }

        /// <summary>
        /// Each access builds a new final theme from its definition.
        /// </summary>
        theme lightTheme => new theme_defn(theme_name.light).get_final_theme();
        theme blueTheme => new theme_defn(theme_name.blue).get_final_theme();

        /// <summary>
        /// Only stored here; the change shows at the next LayoutSubviews.
        /// </summary>
        public bool displayEditButton { set { isDesignSelected = value; } }

        bool isDesignSelected;

        /// <summary>
        /// False unless changed, and LayoutSubviews hides the new-frame button while it is false.
        /// </summary>
        bool enableFrameButton;

        public override void create()
        {
            BackgroundColor = lightTheme.BackgroundColor;

            settingsButton = new RoundButtonUIViewEx();
            // Round buttons are square, toolbarHeight on each side.
            settingsButton.setSize(BeamerViewDefn.toolbarHeight, BeamerViewDefn.toolbarHeight);
            settingsButton.setImage(ImageConstants.settings18);

            helpButton = new RoundButtonUIViewEx();
            helpButton.setSize(BeamerViewDefn.toolbarHeight, BeamerViewDefn.toolbarHeight);
            helpButton.setImage(ImageConstants.help18);

            newFrameButton = new RoundButtonUIViewEx();
            newFrameButton.setSize(BeamerViewDefn.toolbarHeight, BeamerViewDefn.toolbarHeight);
            newFrameButton.setImage(ImageConstants.new_frame_blue);

            editButton = new RoundRectangleButtonUIViewEx();
            // Edit and the export buttons start 60 wide and toolbar-high. Layout keeps those
            // widths and takes y and height from the edit button.
            editButton.bounds = new double[] { 0, 0, 60, BeamerViewDefn.toolbarHeight };
            // Edit starts disabled; its enabled and disabled colours are set in style.
            editButton.isEnabled = false;
            editButton.Text = beamer.localization.Strings.Edit;

            exportLinkButton = new ExportLinkButton();
            exportLinkButton.bounds = new double[] { 0, 0, 60, BeamerViewDefn.toolbarHeight };
            exportLinkButton.CopyLinkButton.Text = beamer.localization.Strings.CopyLink;
            exportLinkButton.ShareEmailLinkButton.Text = beamer.localization.Strings.ShareLinkEmail;
            exportLinkButton.ShareTextLinkButton.Text = beamer.localization.Strings.ShareLinkMessage;
            exportLinkButton.ShareInAppLinkButton.Text = beamer.localization.Strings.ShareInApp;
            exportLinkButton.ShowLinkInAppButton.Text = beamer.localization.Strings.ShowLinkInApp;

            exportPdfButton = new ExportPdfButton();
            exportPdfButton.bounds = new double[] { 0, 0, 60, BeamerViewDefn.toolbarHeight };
            exportPdfButton.PreviewPdfButton.Text = beamer.localization.Strings.PreviewPDF;
            exportPdfButton.PrintPdfButton.Text = beamer.localization.Strings.PrintPDF;
            exportPdfButton.SavePdfButton.Text = beamer.localization.Strings.SavePDF;
            exportPdfButton.SavePdfInAppButton.Text = beamer.localization.Strings.SaveInApp;

            Add(
                newFrameButton,
                editButton,
                exportLinkButton,
                exportPdfButton,
                settingsButton,
                helpButton
            );
        }

        public override void style()
        {
            newFrameButton.Image = ImageConstants.new_frame_blue;
            newFrameButton.TextColor = blueTheme.textColor;
            editButton.BackgroundColor = UIColor.White;
            editButton.enabled_BackgroundColor = lightTheme.TextColor;
            editButton.disabled_BackgroundColor = lightTheme.TextInactiveColor;
            editButton.setTitleColor(UIColor.White);
            editButton.enabled_TextColor = blueTheme.CircleColor;
            editButton.disabled_TextColor = lightTheme.DisabledColor;

            exportLinkButton.theme = blueTheme;
            exportPdfButton.theme = blueTheme;

            helpButton.style();
            settingsButton.style();
        }

        public override void wireEvents()
        {
            // A new settings view is made for each click and handed the current user context.
            settingsButton.onClick += (_) =>
            {
                var settingsView = new DesignSettingsView();
                settingsView.userContext = _userContext;
                settingsView.showSettings();
            };

            helpButton.onClick += (_) =>
            {
                var helpView = new HelpViewController();
                helpView.showHelp();
            };

            newFrameButton.onClick += createNewModel;

            editButton.onClick += openSelectedModel;

            // Wire here is matched by Unwire in unwireEvents.
            exportLinkButton.Wire();
            exportPdfButton.Wire();
        }

        public override void unwireEvents()
        {
            // Assigning null drops every handler on these buttons, not just the ones added in
            // wireEvents.
            editButton.onClick = null;
            settingsButton.onClick = null;
            helpButton.onClick = null;
            newFrameButton.onClick = null;
            exportLinkButton.Unwire();
            exportPdfButton.Unwire();
        }

        public override void LayoutSubviews()
        {
            var _frame = Frame;

            // Example: on a 1000-wide desktop frame the padding is 36, so a 44-wide help button
            // sits at x 920 and a 44-wide settings button at 920 - 10 - 44 = 866.
            var leftRight_padding = ViewFrame.isCurrentDeviceMobile ? 8 : 36;

            helpButton.Frame =
                new rectangle(_frame.width - leftRight_padding - helpButton.Frame.width, editButton.Frame.y, helpButton.Frame.width,
                    editButton.frameHeight);
            settingsButton.Frame = new rectangle(helpButton.frameMinX - 10 - settingsButton.Frame.width,
                editButton.Frame.y, settingsButton.Frame.width, editButton.frameHeight);

            var firstButtonX = leftRight_padding;
            // Export link starts at the left padding, and export PDF follows 10 points after its
            // right edge.
            exportLinkButton.Frame =
                new rectangle(firstButtonX, editButton.Frame.y,
                    exportLinkButton.Frame.width, editButton.frameHeight);
            exportPdfButton.Frame =
                new rectangle(exportLinkButton.frameMaxX + 10, editButton.Frame.y,
                    exportPdfButton.Frame.width, editButton.frameHeight);

            if (isDesignSelected)
            {
                exportLinkButton.hidden = false;
                exportPdfButton.hidden = false;
                // With a design selected, edit sits 10 points after the export PDF button.
                editButton.Frame = new rectangle(
                    exportPdfButton.frameMaxX + 10,
                    editButton.Frame.y,
                    editButton.Frame.width,
                    editButton.frameHeight);
            }
            else
            {
                // Without a selection, edit moves left by its own width from wherever it is, and
                // both export buttons are hidden.
                editButton.Frame = editButton.Frame.translate_x(editButton.Frame.width * -1);
                exportLinkButton.hidden = true;
                exportPdfButton.hidden = true;
            }

            // Placed 10 points left of the help button's left edge, using its own width.
            newFrameButton.Frame = new rectangle(
                helpButton.Frame.minX - 10 - newFrameButton.Frame.width,
                editButton.Frame.y, newFrameButton.Frame.width, editButton.frameHeight);

            // Settings follows help: both toggle only on non-mobile devices.
            helpButton.toggleEnabled = !ViewFrame.isCurrentDeviceMobile;
            settingsButton.toggleEnabled = helpButton.toggleEnabled;
            newFrameButton.toggleTranslateX = !ViewFrame.isCurrentDeviceMobile;

            newFrameButton.hidden = !enableFrameButton;
        }

        void openSelectedModel(IPortableView sender)
        {
            var selectedId = CardListView.selectedModelId;
            // Nothing happens without a controller or a selected id.
            if (designController == null || selectedId == null) return;
            designController.openModel(selectedId, updateModelProperties: true);
        }

        /// <summary>The toolbar's own background.</summary>
        color BackgroundColor { set { nativeInit(() => backgroundColor = value); } }

        void createNewModel(IPortableView sender)
        {
            // designController must be set before the new-frame button is clicked.
            designController.CreateNewModel();
        }

        // What the toolbar's export buttons export: the design the home screen's preview shows (the selected one), as that view draws it.
        public ReadOnlyDesignView selectedDesignView
        {
            // The closures hold the view, not its current design, so each export reads whatever
            // design the view shows at that moment. A design that is not a BeamAnalysisFile gives
            // a null file name.
            set
            {
                exportLinkButton.design = () => value.contentScrollView.designData.design;
                exportPdfButton.designView = () => value;
                exportPdfButton.fileName = () => (value.contentScrollView.designData.design as ixsavo.model.design.BeamAnalysisFile)?.title;
            }
        }
    }
}
