/*
 * Extends the shape summary with a select button in the top-left. The button is made before the
 * base view's children, and its inset depends on whether the summary is embedded. Its three theme
 * states colour the item, its label and its icon for hover, passive and selected.
 */
using jalrofen.core.config;
using beamer.crosssection.info;
using jalrofen.system;
using jalrofen.view;
using ixsavo.view.crosssections.library;

namespace ixsavo.view.summary {
    class DeflectionShapeSummaryView : ShapeSummaryView {
        public MenuButton? selectButton;

        /// <summary>
        /// Hover uses the deny colour and selected uses the allow colour, each with white label and
        /// icon. Passive uses the null surface colour with black label and icon.
        /// </summary>
        theme selectButtonTheme => new theme.android {
            color_item = new one_or_many {
                hover = themes.@base.deny,
                passive = themes.surface.@null,
                selected = themes.@base.allow,
            },
            color_item_label = new one_or_many {
                hover = themes.content.white,
                passive = themes.content.black,
                selected = themes.content.white,
            },
            color_item_icon = new one_or_many {
                hover =  themes.content.white,
                passive = themes.content.black,
                selected =  themes.content.white,
            },
        };

        bool isEmbedded;

        public bool embedded {
            set {
                isEmbedded = value;
            }
        }

        public override void create() {
            // Created before `base.create()`, so the button is added ahead of the base view's
            // children.
            selectButton = AddPortableView(tag: "selectButton");

            base.create();
        }

        public override void LayoutSubviews() {
            if (selectButton != null) {
                // The button is 105 by 35 at y = 14, inset 20 when embedded and 10 otherwise.
                var buttonPosition = isEmbedded ? 20 : 10;
                softKeyboarding.position(closeButton, closeButton.x, closeButton.y);
                softKeyboarding.position(selectButton, buttonPosition, 14, 105, 35);
            }

            base.LayoutSubviews();
        }

        readonly soft_keyboard_layout softKeyboarding = new soft_keyboard_layout();

        /// <summary>Makes the select button, tagged, and adds it (making the summary's native view first when it has none yet).</summary>
        MenuButton AddPortableView(string tag)
        {
            var button = new MenuButton { Tag = tag };
            // Called with an empty action before the button is added.
            nativeInit(() => { });
            addSubviews(button);
            return button;
        }
    }
}
