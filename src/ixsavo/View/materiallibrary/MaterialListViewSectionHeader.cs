/*
 * A section header for the material list. It shows a grading label above a "species category
 * country" label, with a cross-section icon behind them. The text setters only store strings.
 * `create` copies them into the labels, so they must be set before `create`. Layout sizes the icon
 * to the measured combined text and splits the header height between the two labels.
 */
using beamer.model.render;
using jalrofen.core.config;
using jalrofen.drawing;
using ixsavo.components;
using beamer.common.render;
using jalrofen.desktop;
using jalrofen.view.labels;
using ixsavo.view.components;

namespace ixsavo.view.materiallibrary {
    class MaterialListViewSectionHeader : PortableStrongReferenceView {
        public PortableLabelView? topLabel;

        public PortableLabelView? bottomLabel;

        /**
         * Human-readable display string for the row.
         */
        string countryText = "";

        /**
         * Human-readable display string for the row.
         */
        string categoryText = "";

        /**
         * Human-readable display string for the row.
         */
        string speciesText = "";

        /**
         * Human-readable display string for the row.
         */
        string gradingTypeText = "";

        /// <summary>
        /// Draws the given rasterized path with the given stylesheet. It is sized in layout and
        /// tinted in `style`.
        /// </summary>
        readonly ReadOnlyCrossSectionView iconView = new ReadOnlyCrossSectionView();

        theme theme => Themes.ColorSchemeDefault;

        public string country {
            set {
                countryText = value;
            }
        }

        public string category {
            set {
                categoryText = value;
            }
        }

        public string species {
            set {
                speciesText = value;
            }
        }

        public string gradingType {
            set {
                gradingTypeText = value;
            }
        }

        public rasterized_path[] rasterizedPath {
            set {
                iconView.shapePath = value;
            }
        }

        public SectionStylesheet CrossSectionViewSettings {
            set {
                iconView.viewSettings = value;
            }
        }

        /// <summary>
        /// The icon is created and given a base colour before the labels take their text.
        /// </summary>
        public override void create() {
            iconView.create();
            iconView.baseColor = Color.RGBA(255, 255, 255, 100);

            // Labels are filled only when both exist; their maximum line count is set to 0.
            if (topLabel != null && bottomLabel != null) {
                topLabel.show();
                topLabel.setWidthAdaptive(true);
                topLabel.maximumLines = 0;
                topLabel.text = gradingTypeText;

                bottomLabel.show();
                bottomLabel.setWidthAdaptive(true);
                bottomLabel.maximumLines = 0;
                bottomLabel.text = speciesText + " " + categoryText + " " + countryText;  
            }
            
            base.create();
        }

        public override void style() {
            upLabel(topLabel);
            upLabel(bottomLabel);
            iconView.background(theme.@base.discovery.withAlpha(0.1));
        }

        public override void LayoutSubviews() {
            // The icon is sized to this string measured in the subtitle font, with the width
            // passed as 320.
            var text = gradingTypeText.UserFacingLabel() + " " + speciesText.UserFacingLabel() + " " + categoryText.UserFacingLabel() + " " + countryText.UserFacingLabel() + "1";
            var size = Fonts.List.item_prim_subtitle.measure(text, 320);
            if (topLabel != null && bottomLabel != null) {
                iconView.set_bounds(new Rect(x: 0, y: 0, width: size.x, height: size.y));
                // For a header 300 wide and 40 high, the top label is at x = 20, 280 wide and 18
                // high. The bottom label is at x = 4, 280 wide and 36 high.
                softKeyboarding.position(topLabel, height / 2, 0, width - height / 2, height - height / 2 - height * 0.05f);
                softKeyboarding.position(bottomLabel, height * 0.1, 0, width - height * 0.5, height * 0.9);
            }            
                       
            base.LayoutSubviews();
        }
    }
}
