using jalrofen.app;
using jalrofen.core.config;
using ixsavo.view.design.materialcard;
using ixsavo.view.materiallibrary;

namespace ixsavo.view.design.editor
{
	partial class DesignView
	{
		/// <summary>The cards' library buttons open the section and material libraries over the design screen; the libraries
		/// reach the design's controller as the user's service (what a pick in them edits).</summary>
		void openLibrariesFromCards()
		{
			_userContext.AddService(_appController);
			_appController.open_cross_section_library = () => Platform.Current.UIFramework.pushp<DeflectionCrossSectionsActivity>(_userContext, null, new activity_props());
			_appController.openView = view => {
				if(view == view_descriptor.material_library)
					Platform.Current.UIFramework.pushp<MaterialActivity>(_userContext, null, new activity_props());
			};
		}
	}
}
