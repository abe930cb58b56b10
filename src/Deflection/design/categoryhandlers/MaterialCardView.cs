/*
 * Shows and edits a beam file's material on a card: a grade label, a button to the material
 * library, inputs for density, elastic modulus and the bending and shear strengths, and a
 * self-weight toggle. create lays the rows out, and adds the density and strength rows only when
 * their experimental flags are on. wireEvents connects the buttons and inputs to handlers, and
 * each handler passes a non-null typed value to Material together with the design view controller.
 * receiveProps fills the inputs from the file's material, shows stresses in the user's pressure
 * unit, and uses the yield strength when a bending strength is missing. The design view controller
 * must be set before wireEvents and before any button is pressed, and style(userUnits, notation)
 * supplies the units that expectedText formats with.
 */
using jalrofen.app;
using jalrofen.config;
using jalrofen.config.fonts;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.numerics.units;
using jalrofen.type;
using jalrofen.view;
using ixsavo.model.design;
using ixsavo.model.math;
using ixsavo.value;
using ixsavo.view.beam.labelicon;
using ixsavo.view.design.controller;
using ixsavo.view.design.numpad;
using ixsavo.view.design.panel;
using ixsavo.view.numpad;
using jalrofen.config.device.iphone;
using system.extensions;
using jalrofen.core.config.device.iphone;
using jalrofen.core.config.device.iphone.coordinates;
using jalrofen.vectors;
using beamer.material;
using ixsavo.view.design.controller.edit;

namespace ixsavo.view.design.materialcard
{
    class MaterialCardView : APortableView
    {
        /// <summary>
        /// Units and notation handed in by style(userUnits, notation); until that call they are
        /// null and expectedText shows "--".
        /// </summary>
        LightweightUserUnitsFacade userUnits_;
        number_display_formatting notation_;
        /// <summary>Takes the user's units and number notation and restyles the card.</summary>
        public void style(LightweightUserUnitsFacade userUnits, number_display_formatting notation)
        {
            this.userUnits_ = userUnits;
            this.notation_ = notation;
            style();
        }
        /// <summary>
        /// Set by onFirstTouch after its first call, so the controller is told of the first touch
        /// only once per card.
        /// </summary>
        private bool _touched;
        private RoundButtonUIViewEx openMaterialLibraryButton;
        private PortableLabelView materialLabel;
        private PortableLabelView bendingLabel;
        private PortableLabelView shearLabel;
        private RoundButtonUIViewEx enableWeightButton;
        private ValueWithUnitsInputView elasticModulusInput;
        private ValueWithUnitsInputView densityInput;
        private ValueWithUnitsInputView bendingStrengthInput;
        private ValueWithUnitsInputView negativeBendingStrengthInput;
        private ValueWithUnitsInputView shearStrengthInput;
        /// <summary>
        /// True while the material has no negative bending strength of its own; receiveProps
        /// compares it with the value left by its previous call.
        /// </summary>
        private bool _grayOutNegativeBendingStrength;
        private BeamDesignViewController _designViewController;

        public bool isReadOnly
        {
            set
            {
                // The buttons are disabled and the inputs made read-only together. A read-only
                // input returns from its touch handler before the numpad opens, so a read-only
                // card opens neither the library nor the numpad.
                openMaterialLibraryButton.enabled = !value;
                enableWeightButton.enabled = !value;
                elasticModulusInput.isReadOnly = value;
                densityInput.isReadOnly = value;
                bendingStrengthInput.isReadOnly = value;
                negativeBendingStrengthInput.isReadOnly = value;
                shearStrengthInput.isReadOnly = value;
            }
        }

        private theme theme { get { return app_context.configurationsFacade.themeConfiguration.strict_value(); } }
        /// <summary>
        /// Row height used only by paint to space the separators: line i is drawn at 24 + (i + 1) ×
        /// 73.
        /// </summary>
        private double rowHeight { get { return 73; } }
        private stylesheet editableStyle { get { return theme.puckUI; } }
        private stylesheet readOnlyStyle { get { return theme.puckUI; } }

        /// <summary>
        /// Both flags are read from persistent state on each access, so create and paint each see
        /// the flag as it is at their own call.
        /// </summary>
        private bool displayDensityRow { get { return app_context.persistentState.experimentalWeightManagementEnabled().strict_value(); } }
        private bool displayStrengthRows { get { return app_context.persistentState.experimentalMaterialStrengthCalculationsEnabled().strict_value(); } }

        public BeamDesignViewController designViewController { set { _designViewController = value; } }

        /// <summary>
        /// The controller's beam model, reached through _designViewController, which must be set
        /// before this is read.
        /// </summary>
        private BeamAnalysisFile model { get { return _designViewController.beamModel; } }

        /// <summary>The strengths the card holds (bending, negative bending, shear), as DesignEditController writes them to the design.</summary>
        public material_model properties => new material_model
        {
            bendingStrength = bendingStrengthInput.value?.ComputedValueWithUnits,
            negativeBendingStrength = negativeBendingStrengthInput.value?.ComputedValueWithUnits,
            shearStrength = shearStrengthInput.value?.ComputedValueWithUnits,
        };

        /// <summary>
        /// Builds the rows from top to bottom. The density row is added only when displayDensityRow
        /// holds. The bending label, both bending inputs, the shear label and the shear input are
        /// added only when displayStrengthRows holds. Inputs left out are still constructed, so
        /// wireEvents, receiveProps and isReadOnly can use them.
        /// </summary>
        public override void create()
        {
            containNextToPrev(new_horizontal_cell_with_content(ref materialLabel, string.Empty));
            nextRow();
            containToTheLeft(new_horizontal_cell_with_content(ref openMaterialLibraryButton, 16, "image:open-material-library"));
            nextRow();
            if (displayDensityRow)
            {
                containNextToPrev(new_horizontal_cell_with_content(ref densityInput, 16));
                nextRow();
            }
            containNextToPrev(new_horizontal_cell_with_content(ref elasticModulusInput, 16));
            nextRow();
            if (displayStrengthRows)
            {
                containNextToPrev(new_horizontal_cell_with_content(ref bendingLabel, string.Empty));
                nextRow();
                containNextToPrev(new_horizontal_cell_with_content(ref bendingStrengthInput, 16));
                nextRow();
                containNextToPrev(new_horizontal_cell_with_content(ref negativeBendingStrengthInput, 16));
                nextRow();
                containNextToPrev(new_horizontal_cell_with_content(ref shearLabel, string.Empty));
                nextRow();
                containNextToPrev(new_horizontal_cell_with_content(ref shearStrengthInput, 16));
                nextRow();
            }
            containToTheLeft(new_horizontal_cell_with_content(ref enableWeightButton, 16, "image:sidebar/self-weight"));
            nextRow();
            openMaterialLibraryButton.Text = jalrofen.localization.LocalizedStrings.OPEN_MATERIAL_LIBRARY; // no image of those names in the project
            enableWeightButton.Text = jalrofen.localization.LocalizedStrings.SELF_WEIGHT;
            base.create();
        }

        public override void wireEvents()
        {
            openMaterialLibraryButton.onTouchUpInside += openMaterialLibrary;
            enableWeightButton.onTouchUpInside += toggleSelfWeight;
            // All five inputs open the numpad through the design view controller; if it is not yet
            // set when this runs, they get null and a touch on them opens nothing.
            elasticModulusInput.numpadController = densityInput.numpadController = bendingStrengthInput.numpadController = negativeBendingStrengthInput.numpadController = shearStrengthInput.numpadController = _designViewController;
            elasticModulusInput.onValueChanged = onElasticModulusChanged;
            densityInput.onValueChanged = onDensityChanged;
            bendingStrengthInput.onValueChanged = onBendingStrengthChanged;
            negativeBendingStrengthInput.onValueChanged = onNegativeBendingStrengthChanged;
            shearStrengthInput.onValueChanged = onShearStrengthChanged;
        }

        /// <summary>
        /// Detaches the two button handlers and clears the five value callbacks, so a value typed
        /// while unwired is not written to the material; wireEvents attaches them again.
        /// </summary>
        public override void unwireEvents()
        {
            openMaterialLibraryButton.onTouchUpInside -= openMaterialLibrary;
            enableWeightButton.onTouchUpInside -= toggleSelfWeight;
            elasticModulusInput.onValueChanged = null;
            densityInput.onValueChanged = null;
            bendingStrengthInput.onValueChanged = null;
            negativeBendingStrengthInput.onValueChanged = null;
            shearStrengthInput.onValueChanged = null;
        }

        public override void LayoutSubviews()
        {
            LayoutTableSubviews();
        }

        public override void paint(IGraphics g)
        {
            base.paint(g);
            // Separators use the theme's puck color at 16% opacity.
            var separatorColor = theme.enabledColors().PuckColor.colorWithAlpha(0.16);

            // Separator lines
            var width = (frame.B.x - frame.A.x) * 0.6;
            // Draws 10 lines when the strength rows are shown, else 4. Each line is 60% of the
            // frame's width, 1 high and starts at x = 16. Line i sits at y = 24 + (i + 1) × 73, so
            // the first three fall at 97, 170 and 243.
            for (var i = 0; i < (displayStrengthRows ? 10 : 4); i++)
            {
                var separatorLine = Rectangle.makeWithCoords(16, 24 + i * rowHeight + rowHeight, width, 1);
                g.fillRect(separatorLine, separatorColor);
            }
        }

        /// <summary>
        /// Fills the card from a model; any model that is not a BeamAnalysisFile with a material
        /// leaves the card as it was.
        /// </summary>
        public void receiveProps(BeamAnalysisModel model)
        {
            if (model is not BeamAnalysisFile file || file.material == null)
            {
                return;
            }
            var material = file.material;
            // Looks up the material's library record by its reference id. With no record the grade
            // label is empty and the expected bending strength reads "--".
            var record = MaterialService.find(material.reference?.id);
            materialLabel.Text = record?.gradeCode ?? "";
            // A stress in the user's pressure unit.
            NumpadState shown(value_with_units v) => NumpadState.fromVwu(_designViewController?.userUnits is LightweightUserUnitsFacade units ? new value_with_units(v.value, v.units, units.unitFor(MeasurementType.Pressure)) : v);
            // No strength: an empty input in the user's pressure unit.
            NumpadState empty() => new NumpadState { units = _designViewController?.userUnits?.unitFor(MeasurementType.Pressure), value = null };
            // The elastic modulus goes through shown() as well, so it also takes the user's
            // pressure unit when the controller has user units.
            elasticModulusInput.value = shown(material.elasticModulus);
            // Density is shown only while self weight is applied. It shows the stored weight
            // density when its units have a name id, else an empty area mass density value;
            // without self weight the input is unavailable.
            densityInput.value = file.applyBeamWeight
            ? NumpadState.fromVwu(material.weightDensity.units.nameId != null ? material.weightDensity : new value_with_units(MeasurementType.AreaMassDensity))
            : NumpadState.unavailable();
            // The bending strengths the checks take: without one of its own, the material's yield strength.
            bendingStrengthInput.value = (material.bendingStrength ?? material.yieldStrength) is value_with_units fb ? shown(fb) : empty();
            // Negative bending falls back first to bending, then to yield. For example, a material
            // with only a yield strength of 36 shows 36 in both bending inputs. Shear has no
            // fallback and shows an empty input in the user's pressure unit.
            negativeBendingStrengthInput.value = (material.negativeBendingStrength ?? material.bendingStrength ?? material.yieldStrength) is value_with_units fbn ? shown(fbn) : empty();
            shearStrengthInput.value = material.shearStrength is value_with_units fv ? shown(fv) : empty();
            // The toggle's state is taken from the file each time props arrive.
            enableWeightButton.on = file.applyBeamWeight;
            // The bending strength is overridden when the user typed it (the library's value is the expected one).
            var bendingOverridden = _designViewController?.designViewModel.bendingStrengthInvalidable?.calculatedState == invalidable_calculated_state.CalculatedWithInputDisplayed;
            // The grade label gets the career attention style only when the bending strength is
            // overridden and career mode is on; otherwise it gets puck UI again, which undoes an
            // earlier attention style.
            applyStyle(materialLabel, bendingOverridden && app_context.configurationsFacade.isCareerModeEnabled() ? theme.careerAttention : theme.puckUI);
            // expectedText gives "--" when the record has no extreme fiber stress or when
            // style(userUnits, notation) has not yet supplied units.
            bendingLabel.Text = bendingOverridden ? $"Bending Strength (Overridden! Exp: {expectedText(record?.extremeFiberStress)})" : "Bending Strength";

            // Redraws only when the material has gained a negative bending strength that it lacked
            // at the previous call. The field starts false, so the first call never takes this
            // branch.
            var oldGrayOutNegativeBendingStrength = _grayOutNegativeBendingStrength;
            _grayOutNegativeBendingStrength = material.negativeBendingStrength == null;
            if (!_grayOutNegativeBendingStrength && oldGrayOutNegativeBendingStrength)
            {
                base.invalidate();
                return;
            }
        }

        /// <summary>
        /// Each part is styled through the helper with the current theme: the labels take the puck
        /// UI stylesheet and the buttons take the puck color.
        /// </summary>
        public override void style()
        {
            style(theme, Theme => applyStyle(materialLabel, Theme.puckUI));
            style(theme, Theme => openMaterialLibraryButton.TextColor = Theme.PuckColor);
            style(theme, Theme => applyStyle(bendingLabel, Theme.puckUI));
            style(theme, Theme => applyStyle(shearLabel, Theme.puckUI));
            style(theme, Theme => enableWeightButton.TextColor = Theme.puckColor());
        }

        /// <summary>Styles the card's parts with the theme.</summary>
        void style(theme theme, System.Action<theme> apply)
        {
            apply(theme);
        }

        /// <summary>A label takes a style's text color and font.</summary>
        static void applyStyle(PortableLabelView label, stylesheet style)
        {
            // A style without a color or a font leaves the label's current color or font in place.
            if (style.ForegroundColor is color c)
            {
                label.TextColor = c;
            }
            if (style.Font != null)
            {
                label.Font = style.Font;
            }
        }

        /// <summary>The library's value of a strength, in the user's units and notation.</summary>
        string expectedText(value_with_units? value)
        {
            // Formats only the number, with the user's pressure unit and notation; the value's own
            // units are not passed to the formatter.
            return value is value_with_units v && userUnits_ != null ? userUnits_.format(v.value, MeasurementType.Pressure, notation_, false) : "--";
        }

        /// <summary>
        /// The card itself ignores touches; its inputs and buttons handle their own.
        /// </summary>
        protected override void touchesEnded(touch_args args)
        {
        }

        /// <summary>
        /// Builds every part up front, whatever the flags say, and attaches the value handlers so
        /// the inputs report changes even before wireEvents.
        /// </summary>
        public MaterialCardView()
        {
            materialLabel = new PortableLabelView();
            openMaterialLibraryButton = new RoundButtonUIViewEx();
            bendingLabel = new PortableLabelView();
            shearLabel = new PortableLabelView();
            enableWeightButton = new RoundButtonUIViewEx();
            // Each input's label is its name, a tab, then the value text. All five carry the psi
            // symbol as their semantic, and each input builds its units facade from that semantic.
            elasticModulusInput = new ValueWithUnitsInputView
            {
                labelFormatter = s => "EI"+"\t"+s,
                semantic = StressUnits.psi.primary_symbol,
            };
            densityInput = new ValueWithUnitsInputView
            {
                labelFormatter = s => "Density"+ "\t" +s,
                semantic = StressUnits.psi.primary_symbol,
            };
            bendingStrengthInput = new ValueWithUnitsInputView
            {
                labelFormatter = s => "Bending Strength Y"+"\t"+s,
                semantic = StressUnits.psi.primary_symbol,
            };
            negativeBendingStrengthInput = new ValueWithUnitsInputView
            {
                labelFormatter = s => "Bending Strength Z"+"\t"+s,
                semantic = StressUnits.psi.primary_symbol,

            };
            shearStrengthInput = new ValueWithUnitsInputView
            {
                labelFormatter = s => "Shear Strength Y"+"\t"+s,
                semantic = StressUnits.psi.primary_symbol,
            };
            elasticModulusInput.onValueChanged = onElasticModulusChanged;
            densityInput.onValueChanged = onDensityChanged;
            bendingStrengthInput.onValueChanged = onBendingStrengthChanged;
            negativeBendingStrengthInput.onValueChanged = onNegativeBendingStrengthChanged;
            shearStrengthInput.onValueChanged = onShearStrengthChanged;
        }

        private void openMaterialLibrary(IPortableView sender)
        {
            _designViewController.dismissNumpadAndOpenView(view_descriptor.material_library);
        }

        private void toggleSelfWeight(IPortableView sender)
        {
            // The button's state is read before anything else changes it, so the model gets the
            // opposite of what the toggle shows. Material.applyEnableWeightToggle then runs
            // against the updated model.
            model.applyBeamWeight = !enableWeightButton.on;
            Material.applyEnableWeightToggle(_designViewController, this);
            invalidate();
        }

        private void onElasticModulusChanged(value_with_units? value)
        {
            // A cleared input reports null and writes nothing, so the stored modulus stays.
            if (value is not value_with_units x)
            {
                return;
            }
            Material.applyElasticModulus(_designViewController, x, this);
        }

        private void onDensityChanged(value_with_units? value)
        {
            // As with the modulus, a cleared density is not written.
            if (value is not value_with_units x)
            {
                return;
            }
            Material.applyWeightDensity(_designViewController, x, this);
        }

        private void onBendingStrengthChanged(value_with_units? value)
        {
            // A cleared strength is not written.
            if (value is not value_with_units x)
            {
                return;
            }
            Material.applyBendingStrength(_designViewController, x, this);
        }

        private void onNegativeBendingStrengthChanged(value_with_units? value)
        {
            if (value is not value_with_units x)
            {
                return;
            }
            Material.applyNegativeBendingStrength(_designViewController, x, this);
        }

        private void onShearStrengthChanged(value_with_units? value)
        {
            if (value is not value_with_units x)
            {
                return;
            }
            Material.applyShearStrength(_designViewController, x, this);
        }

        private void onFirstTouch(IPortableView view)
        {
            // Only the first touch reaches the controller; later calls only keep the flag set.
            if (!_touched)
            {
                _designViewController.onCardFirstTouch(view);
            }
            _touched = true;
        }

        private void showFlexuralStrengthLicense(IPortableView a)
        {
            _designViewController._or(view_descriptor.flexural_strength_license);
        }
    }
}
