/*
 * Declares enum keys for interface text: buttons and menu items, calls to action, error messages,
 * settings labels and quantity labels. Each enum numbers from 0 with its first member, so adding a
 * member at the end keeps earlier values while inserting one shifts them.
 */
namespace jalrofen.apps.nls
{
	enum NLAppUI {
		ok,
		no,
		yes,
		cancel,
		copy,
		delete,
		settings,
		app_settings,
		document_options,
		export_pdf,
		share_link
	}

	enum NLAppCtas
	{
		undo_changes_cta,
		remove_cta,
		copy_link_cta,
		search_cta
	}

	enum NLAppMessages
	{
		internal_error,
		network_error
	}

	enum NLAppSettings
	{
		units,
		database,
		significant_figures,
		notation,
		sign_convention,
		engineering,
		scientific,
	}

	enum NLDeflectionLabels {
		length,
		deflection,
		dimensions,
		force,
		pressure,
		inertia,
		angle,
		area,
		volume,
		length_6,
		density,
		stress,
		force_density,
		moment,
		elastic_modulus,
		dimensionless,
	}
}
