/*
 * Extends the results panel with a numpad and a two-part ledger line. When a child raises onFocus,
 * handleChildViewFocus shows the numpad only if the focused input's adapter offers numpad
 * functions or menus. In that case it hooks the numpad to the adapter and fills the ledger with
 * the adapter's value and units, replacing "*" with the user's unit. create adds the numpad and
 * labels and takes the application's user context. initView then styles the panel with that
 * context's units and notation. The numpad asks for relayout through handleNumpadLayoutRequest,
 * which sets fixed bounds.
 */
using System;

using jalrofen.view;
using jalrofen.app;
using jalrofen.app.environment;
using jalrofen.config;
using jalrofen.core.builtin;
using jalrofen.core.config;
using jalrofen.core.persistence;
using jalrofen.nat;
using jalrofen.drawing;
using Foundation;
using AppKit;
using System.Linq;
using ixsavo.view.design.resultspanel;
using ixsavo.view.design.numpad;
using ixsavo.view.design;
using ixsavo.view.beam;
using Ixsavo.View.Common;

namespace ixsavo.view.results
{
    internal class ResultsActivityView : ResultsPanel
    {
        HookableNumpadView numpad;
        readonly LedgerLineLabel leftLedgerLineLabel = new LedgerLineLabel(), rightLedgerLineLabel = new LedgerLineLabel();

        /// <summary>The user's context (units, notation) and the stored results of the design the screen shows.</summary>
        public user_context userContext { get; set; }
        public ixsavo.persistence.design_results_collection session { get; set; }

        /// <summary>The design's configuration panel (the tool panel: loads, material, sections, settings, cases).</summary>
        public readonly PortableController<ixsavo.view.design.editor.ToolPanel> designConfigurationPanel = new PortableController<ixsavo.view.design.editor.ToolPanel> { view = new ixsavo.view.design.editor.ToolPanel() };

        /// <summary>Raised when a view of the screen takes the user's focus.</summary>
        public event Action<FocusableView> onFocus;

        /// <summary>The panel takes the user's units and notation.</summary>
        public void initView() => style(userContext.units, userContext.numberDisplayNotation);

        /// <summary>Shows or hides the numpad with its ledger line.</summary>
        void setNumpadVisible(bool visible)
        {
            numpad.setVisible(visible);
            leftLedgerLineLabel.setVisible(visible);
            rightLedgerLineLabel.setVisible(visible);
        }

        /// <summary>The panel's views (the panel itself).</summary>
        PortableGroupView Controls => this;

        /// <summary>A line of the ledger under the numpad: the value edited, and what it is given in.</summary>
        class LedgerLineLabel : PortableLabelView
        {
            string text_ = "";
            /// <summary>
            /// The setter keeps text_ and the label's displayed Text equal.
            /// </summary>
            public string text { get => text_; set { text_ = value; Text = value; } }
        }

        public override void create()
        {
            base.create();

            numpad = new HookableNumpadView();
            Controls.Add(numpad);
            // The numpad calls back here when it needs its frame set again.
            numpad.relayoutRequest = handleNumpadLayoutRequest;
            Add(leftLedgerLineLabel, rightLedgerLineLabel);

            userContext = jalrofenApp.userContext;
        }

        public override void wireEvents()
        {
            base.wireEvents();
            numpad.wireEvents();
            // Added here and removed in unwireEvents, so focus is handled only while the view is
            // wired.
            onFocus += handleChildViewFocus;
        }

        public override void unwireEvents()
        {
            base.unwireEvents();
            onFocus -= handleChildViewFocus;
        }

        public override void LayoutSubviews()
        {
           
            
            base.LayoutSubviews();
            // The numpad is restyled on every layout and takes the current theme's spacing.
            numpad.style();
            numpad.spacing = ThemeController.instance.currentTheme.space;
            
            numpad.LayoutSubviews();
            numpad.invalidate();
        }

        void handleNumpadLayoutRequest()
        {
            // A fixed frame at x 207, y 393, 352 wide and 481 high. The whole panel is then laid
            // out again.
            numpad.bounds = new double[] {207,393,352,481};
            numpad.visible = true;
            LayoutSubviews();
            numpad.invalidate();
        }

        void handleChildViewFocus(FocusableView sender)
        {
            // Stays false for any sender that is not a value input, which hides the numpad and
            // ledger.
            bool displayNumpad = false;
            if(sender is ValueWithUnitsInputView)
            {
                ValueWithUnitsInputView textField = sender as ValueWithUnitsInputView;
                displayNumpad |= textField.adapter.getNumpadRuleBasedFunctions().Length > 0;
                displayNumpad |= textField.adapter.getNumpadRuleBasedMenus().Length > 0;
                if(displayNumpad)
                {
                    numpad.wireUpSelectionToNumpad(textField.adapter, userContext.units);
                    setLedgerLineLabelText(textField.adapter, userContext.units);
                }
                else
                {
                    // With null units, the ledger text keeps any "*" as it is.
                    setLedgerLineLabelText(textField.adapter, null);
                }
            }
            numpad.invalidate();
            setNumpadVisible(displayNumpad);

        }

        void setLedgerLineLabelText(ixsavo.view.beam.BindableLabelController controller, LightweightUserUnitsFacade units)
        {
            leftLedgerLineLabel.text = controller.displayValue;
            rightLedgerLineLabel.text = controller.displayUnits;

            if (units != null)
            {
                var u = units.unitFor(controller.quantity);
                // Each "*" is replaced by the unit for the controller's quantity. A value of "12
                // *" with a unit named "mm" reads "12 mm", and the units label takes the unit's
                // label.
                leftLedgerLineLabel.text = leftLedgerLineLabel.text.Replace("*",u.nameId);
                rightLedgerLineLabel.text = rightLedgerLineLabel.text.Replace("*", units.labelFor(u));
            }
        }

        void makeEveryFocusableViewNonEditable( FocusableView excludedView)
        {
            // Views that are not FocusableView become null in the list and are skipped below.
            var allViews = subviews.depthFirstTraverse().Select(desc=>desc as FocusableView).ToList();
            foreach(var desc in allViews) if(desc != null && desc != excludedView) desc.clearFocus();
        }

    }

    /// <summary>
    /// Four values are written through setters and none are read back.
    /// </summary>
    internal struct results_activity_context
    {
        private string _viewName;
        private string _collection;
        private string _designId;
        private string _revisionId;

        public string viewName { set{ _viewName = value; } }
        public string collection { set{ _collection = value; } }
        public string designId { set{ _designId = value; } }
        public string revisionId { set{ _revisionId = value; } }
    }
}
