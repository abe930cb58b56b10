using System;
using ixsavo.util.geometry;
using ixsavo.util.graphics;
using ixsavo.view.numpad;
using ixsavo.view.beam;
using jalrofen.view;
using jalrofen.drawing;
using jalrofen.tools;
using jalrofen.util;
using jalrofen.config;
using jalrofen.geometry;
using jalrofen.util.equality;
using jalrofen.base_type.ex;
using jalrofen.view.tools;
using ixsavo.util;
using ixsavo.base_type;
using ixsavo.util.text;
using jalrofen.view.input;
using CoreGraphics;
using ixsavo.geometry_ext;
using ixsavo.view.numpad_edit;
using jalrofen.interfaces;
using MoreLinq;
using jalrofen.shapes;

namespace ixsavo.view.design.numpad
{
    partial class HookableNumpadView : NumpadEditPortableView
    {
		Action relayoutRequestHandler;
		public System.Action relayoutRequest
		{
			set
			{
				relayoutRequestHandler = value;
			}
		}

        protected override bool IsHorizontalNumpadMode => !isNumpadWiredToAModel;

        bool isNumpadWiredToAModel => (linker != null);

        public void wireUpSelectionToNumpad(BindableLabelController controller, LightweightUserUnitsFacade userUnits)
        {
            variablesEditor = new EditFractionsToNumpad(controller);
            variablesEditor.insertSubscriber(this, userUnits);
        }

        public void unwireSelectionFromNumpad()
        {
            variablesEditor?.removeSubscriber(this);
            variablesEditor?.delete();
            variablesEditor = null;
        }

        public void valuesWereChangedThroughTouchHandler()
        {
            LoggingAndStats.shared.debugPrint("valueWereChangedThroughTouchHandler");
            variablesEditor?.copyValuefromLinkedControllerToSubscriber(this, unitSettings);
        }
    }
}
