/*
 * A list cell for one material. Its label comes from the caller, and its detail text is the
 * user-facing name found for the material id. Its background follows the theme's active or panel
 * colour, depending on selection. A second `receiveProps` overload formats E, Fb and Fc for a
 * material record in the user's units, and rescales three ratings.
 */
using beamer.common.model.unit;
using beamer.model.material;
using ixsavo.crosssection;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using ixsavo.model.design;
using ixsavo.view.design.controller;
using jalrofen.view;
using jalrofen.view.cells;
using beamer.common.model.distance;
using beamer.compiled.extensions;
using beamer.material;
using jalrofen.numerics;

namespace ixsavo.view.materiallibrary {
    class MaterialCell : PortableCellView {
        readonly theme defaultTheme = Themes.ColorSchemeDefault;
        color unselectedBackground = color.White;
        string id = "";

        theme theme => defaultTheme;

        public override void create() {
            base.create();
        }

        public override void LayoutSubviews() {
            base.LayoutSubviews();
        }

        public override void paint(IGraphics g) {
            subjectViews_paint(g);
        }

        /// <summary>Draws the cell and its views.</summary>
        void subjectViews_paint(IGraphics g) => base.paint(g);

        public void receiveProps(int index, string id, string label, bool _isSelected) {
            this.id = id;
            Text = label;
            // The detail text is null when no material matches the id.
            DetailText = MaterialService.find(id)?.nameKey.UserFacingLabel();
            setSelected(_isSelected);
            // The background is restyled right after the selection changes, so it matches the new
            // state.
            style();
        }

        public void receiveProps(material_model model, material_strength_db_lookup strength, (double?, double?, double?) scores, LightweightUserUnitsFacade userUnits, number_display_formatting notation) {
            material_db_record? record = MaterialService.find(model.reference?.id);

            // Each value shows "--" until the record supplies one. Fb and Fc are shown only when
            // their value is above zero.
            string stiffnessText = "E = ".UserFacingLabel() + "--";
            string bendingText = "Fb = ".UserFacingLabel() + "--";
            string strengthText = "Fc = ".UserFacingLabel() + "--";

            if (record != null) {
                stiffnessText = "E = ".UserFacingLabel() + userUnits.format(record.elasticModulus.value, MeasurementType.Pressure, notation, false);
            }

            if (record != null) {
                var val = record.extremeFiberStress;
                if (val != null && val.Value.value > 0) {
                    bendingText = "Fb = ".UserFacingLabel() + userUnits.format(val.Value.value, MeasurementType.Pressure, notation, false);
                }

                val = record.ultimateStrengthCompression;
                if (val != null && val.Value.value > 0) {
                    strengthText = "Fc = ".UserFacingLabel() + userUnits.format(val.Value.value, MeasurementType.Pressure, notation, false);
                }
            }

            // Record scoring system uses (1, 3) as the ranges of valid ratings.
            // Convert it to be (1, 5) to "stretch" it into the full range.
            // Finally, make it (0, 4) to match views' expectation.
            double map(double x, double fromMin, double fromMax, double toMin, double toMax) {
                // Linear rescale from one range to another. For x = 2 from (1, 3) to (1, 5): (1 ×
                // 4) / 2 + 1 = 3.
                return (((x - fromMin) * (toMax - toMin)) / (fromMax - fromMin)) + toMin;
            }
            void adj(ref double? x) {
                // A missing rating counts as 3, which maps to 5 and becomes 4 after subtracting 1.
                // A rating of 1 becomes 0, and a rating of 2 becomes 2.
                x =  (map(x ?? 3, fromMin: 1, fromMax: 3, toMin: 1, toMax: 5) - 1);
            }
            (double?, double?, double?) res = scores;
            adj(ref res.Item1);
            adj(ref res.Item2);
            adj(ref res.Item3);
        }

        public override void setSelected(bool value) {
            base.setSelected(value);
        }

        public override void setHover(bool value) {
            base.setHover(value);
        }

        /// <summary>
        /// Selected cells take the theme's active-unit colour, and others take the panel colour.
        /// </summary>
        public override void style() {
            if (isSelected) {
                backgroundColor = theme.@base.unit_active;
            } else {
                backgroundColor = theme.content.panel;
            }
        }
    }
}
