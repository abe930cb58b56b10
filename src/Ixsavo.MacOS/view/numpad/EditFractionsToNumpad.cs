using ixsavo.view.beam;
using jalrofen.config;

namespace ixsavo.view.design.numpad
{
    /// <summary>
    /// Links a label controller to the numpad while its value is edited: the numpad that subscribes types into
    /// the label's value, and what the label's model holds can be copied back to it (after a drag changed it).
    /// </summary>
    class EditFractionsToNumpad
    {
        BindableLabelController controller;
        HookableNumpadView subscriber;

        public EditFractionsToNumpad(BindableLabelController controller)
        {
            this.controller = controller;
        }

        public void insertSubscriber(HookableNumpadView numpad, LightweightUserUnitsFacade userUnits)
        {
            subscriber = numpad;
            controller.value = controller.readFromModel()?.Clone();
            numpad.bind(controller, userUnits, this);
            controller.startBlinking();
        }

        public void removeSubscriber(HookableNumpadView numpad)
        {
            if (subscriber != numpad)
                return;
            numpad.unbind(this);
            controller.onStopEditing();
            subscriber = null;
        }

        /// <summary>The label's model changed (by a drag): the numpad shows its value again.</summary>
        public void copyValuefromLinkedControllerToSubscriber(HookableNumpadView numpad, LightweightUserUnitsFacade userUnits)
        {
            if (subscriber != numpad)
                return;
            controller.value = controller.readFromModel()?.Clone();
            numpad.bind(controller, userUnits, this);
        }

        /// <summary>Ends the link: the label is no longer edited.</summary>
        public void delete()
        {
            controller.hasFocus = false;
            controller.value = null;
            controller = null;
        }
    }
}
