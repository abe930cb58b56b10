namespace ixsavo.view.design.editor
{
	partial class DesignView
	{
		/// <summary>The design controller works in the screen's user context; the numpad edits the label the controller's numpad
		/// session is on, and asks for the layout when it starts or ends; the equations page marks that label.</summary>
		void wireController()
		{
			_appController.userContext = _userContext;

			_appController.userUnits = _userContext.units;

			_appController.notation = _userContext.numberDisplayNotation;

			_appController.flipMoment = _userContext.flipMomentSign;

			_appController.equationsView.designViewController = _appController;

			addSubviews(numpad);

			numpad.relayoutRequest = handleNumpadLayoutRequest;

			_appController.wireUpSelectionToNumpadCallback = numpad.wireUpSelectionToNumpad;

			_appController.unwireSelectionFromNumpadCallback = numpad.unwireSelectionFromNumpad;
		}
	}
}
