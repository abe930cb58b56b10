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

        public override void create()
        {
            base.create();

            numpad = new HookableNumpadView();
            Controls.Add(numpad);
            numpad.layoutRequest = handleNumpadLayoutRequest;

            userContext = jalrofenApp.userContext;
        }

        public override void wireEvents()
        {
            base.wireEvents();
            numpad.wireEvents();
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
            numpad.updateColorSubscription();
            numpad.svm.spacing = _theme.getSpacing(AreaType.button_interior);
            
            numpad.layoutSubviews();
            numpad.invalidateView();
        }

        void handleNumpadLayoutRequest()
        {
            numpad.bounds = new double[] {207,393,352,481};
            numpad.visible = true;
            LayoutSubviews();
            numpad.invalidateView();
        }

        void handleChildViewFocus(FocusableView sender)
        {
            bool displayNumpad = false;
            if(sender is PortableTextField)
            {
                PortableTextField textField = sender as PortableTextField;
                displayNumpad |= textField.svm.getNumpadRuleBasedFunctions().Length > 0;
                displayNumpad |= textField.svm.getNumpadRuleBasedMenus().Length > 0;
                if(displayNumpad)
                {
                    numpad.setViewModel(textField.svm);
                    setLedgerLineLabelText(textField.svm, ixsavoApp.userUnits);
                }
                else
                {
                    setLedgerLineLabelText(textField.svm, null);
                }
            }
            numpad.invalidateControl();
            setNumpadVisible(displayNumpad);

        }

        void setLedgerLineLabelText(ixsavo.view.beam.BindableLabelController controller, LightweightUserUnitsFacade units)
        {
            leftLedgerLineLabel.text = controller.valueString();
            rightLedgerLineLabel.text = controller.referenceLabel();

            if (units != null)
            {
                var u = units.getPreferredUnits(controller.quantity);
                leftLedgerLineLabel.text = leftLedgerLineLabel.text.Replace("*",u.name);
                rightLedgerLineLabel.text = rightLedgerLineLabel.text.Replace("*", u.symbol);
            }
        }

        void makeEveryFocusableViewNonEditable( FocusableView excludedView)
        {
            var allViews = GetDescendents().Select(desc=>desc.unwrap() as FocusableView).ToList();
            foreach(var desc in allViews) if(desc != null && desc != excludedView) desc.Focus = false;
        }

    }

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
