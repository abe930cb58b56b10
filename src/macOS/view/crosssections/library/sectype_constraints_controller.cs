using System;
using System.IO;
using System.Linq;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    /// <summary>Asks the user for a section type's constraint (here: which database) by a string picker; onExit is told the choice.</summary>
    class sectype_constraints_controller : PanelController
    {
        readonly LightweightUserUnitsFacade units;
        readonly Func<string, string> describe;
        StringPicker picker;

        public string Title;
        public StringPicker Picker { get => picker; set { picker = value; picker.picked = exit; } }
        public event Func<sectype_constraints_controller, object> onExit;

        public sectype_constraints_controller(LightweightUserUnitsFacade units, Func<string, string> describe)
        {
            this.units = units;
            this.describe = describe;
        }

        /// <summary>The user is done: onExit is told.</summary>
        public void exit()
        {
            onExit?.Invoke(this);
        }
    }
}
