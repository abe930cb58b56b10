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

namespace ixsavo.view.design.materialcard
{
    class MaterialCardView : APortableView
    {
        LightweightUserUnitsFacade userUnits_;
        number_display_formatting notation_;
        /// <summary>Takes the user's units and number notation and restyles the card.</summary>
        public void style(LightweightUserUnitsFacade userUnits, number_display_formatting notation)
        {
            this.userUnits_ = userUnits;
            this.notation_ = notation;
            style();
        }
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
        private bool _grayOutNegativeBendingStrength;
        private BeamDesignViewController _designViewController;

        public bool isReadOnly
        {
            set
            {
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
        private double rowHeight { get { return 73; } }
        private stylesheet editableStyle { get { return theme.puckUI; } }
        private stylesheet readOnlyStyle { get { return theme.puckUI; } }

        private bool displayDensityRow { get { return app_context.persistentState.experimentalWeightManagementEnabled().strict_value(); } }
        private bool displayStrengthRows { get { return app_context.persistentState.experimentalMaterialStrengthCalculationsEnabled().strict_value(); } }

        public BeamDesignViewController designViewController { set { _designViewController = value; } }

        private BeamAnalysisModel model { get { return _designViewController.model; } }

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
        }

        public override void wireEvents()
        {
            openMaterialLibraryButton.onTouchUpInside += openMaterialLibrary;
            enableWeightButton.onTouchUpInside += toggleSelfWeight;
            elasticModulusInput.onValueChanged = onElasticModulusChanged;
            densityInput.onValueChanged = onDensityChanged;
            bendingStrengthInput.onValueChanged = onBendingStrengthChanged;
            negativeBendingStrengthInput.onValueChanged = onNegativeBendingStrengthChanged;
            shearStrengthInput.onValueChanged = onShearStrengthChanged;
        }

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
            var separatorColor = theme.enabledColors().PuckColor.colorWithAlpha(0.16);

            // Separator lines
            var width = Coordinates.CoordinateWidth * 0.6;
            for (var i = 0; i < (displayStrengthRows ? 10 : 4); i++)
            {
                var separatorLine = Rectangle.makeWithCoords(16, 24 + i * rowHeight + rowHeight, width, 1);
                g.fillRect(separatorLine, separatorColor);
            }
        }

        public void receiveProps(BeamAnalysisModel model)
        {
            materialLabel.viewModel = model.material.shortName;
            elasticModulusInput.value = model.beam.material.elasticModulus;
            densityInput.value = model.experimentalSelfWeightEnabled()
            ? NumpadState.fromVwu(_designViewController._sf(new value_with_units(model.beam.material.Density.value_in_kilograms_per_square_cubic_meter(), Mass.kgf_s2_per_Meter_4)).Item1)
            : NumpadState.unavailable();
            bendingStrengthInput.value = NumpadState.fromVwu(model.material.bendingStrengthComputed);
            negativeBendingStrengthInput.value = NumpadState.fromVwu(model.material.negativeBendingStrengthComputed);
            shearStrengthInput.value = NumpadState.fromVwu(model.material.shearStrengthComputed);
            enableWeightButton.on = model.experimentalSelfWeightEnabled();
            var maybeBendingOverride = model.material.overrides.switch_value(
                _ => none<override_description>.inst, 
                none<override_description>.inst,
                some(_ror.inst),
                _ => none<override_description>.inst,
                _ => none<override_description>.inst,
                _ => none<override_description>.inst,
                _ => none<override_description>.inst,
                _ => none<override_description>.inst,
                _ => none<override_description>.inst,
                _ => none<override_description>.inst
            );
            materialLabel.style = maybeBendingOverride is some<override_description> _ && app_context.configurationsFacade.isCareerModeEnabled() ? theme.careerAttention : theme.puckUI;
            bendingLabel.viewModel = maybeBendingOverride is some<override_description>(var _override) ? $"Bending Strength (Overridden! Exp: {_override._ox})" : "Bending Strength";

            var oldGrayOutNegativeBendingStrength = _grayOutNegativeBendingStrength;
            _grayOutNegativeBendingStrength = !model.material.canOverrideNegativeBendingStrength() || model.material.overrides.switch_value(
                _ => false,
                false,
                _ => false,
                _ => false,
                _ => false,
                _ => false,
                _ => false,
                _ => false,
                _ => false,
                _ => false
            );
            if (!_grayOutNegativeBendingStrength && oldGrayOutNegativeBendingStrength)
            {
                base.invalidate();
                return;
            }
        }

        public override void style()
        {
            style(theme, Theme => materialLabel.style = Theme.puckUI);
            style(theme, Theme => openMaterialLibraryButton.image = Theme.PuckColor.image($"{Assets.Root}/sidebar/open-material-library.png"));
            style(theme, Theme => bendingLabel.style = Theme.puckUI);
            style(theme, Theme => shearLabel.style = Theme.puckUI);
            style(theme, Theme => enableWeightButton.image = Theme.puckColor().image(Assets.Root + "/sidebar/self-weight.png"));
        }

        protected override void touchesEnded(touch_args args)
        {
        }

        public MaterialCardView()
        {
            materialLabel = new PortableLabelView();
            openMaterialLibraryButton = new RoundButtonUIViewEx();
            bendingLabel = new PortableLabelView();
            shearLabel = new PortableLabelView();
            enableWeightButton = new RoundButtonUIViewEx();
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

        private void openMaterialLibrary(IPortableView _uc)
        {
            _designViewController._ov(view_descriptor.material_library);
        }

        private void toggleSelfWeight(IPortableView _uc)
        {
            model.setExperimentalSelfWeightEnabled(!enableWeightButton.on);
            invalidate();
        }

        private void onElasticModulusChanged(value_with_units? value)
        {
            if (value is not value_with_units x)
            {
                return;
            }
            _designViewController.modifyModel(context => _ => _._oc(x.value));
        }

        private void onDensityChanged(value_with_units? value)
        {
            if (value is not value_with_units x)
            {
                return;
            }
            _designViewController.modifyModel(context => _ => _._nn(_designViewController._of(value.Value)));
        }

        private void onBendingStrengthChanged(value_with_units? value)
        {
            if (value is not value_with_units x)
            {
                return;
            }
            _designViewController.modifyModel(context => _ => _._oe(x.value, n => n.recalculateBendingStrength(_designViewController.catalog)));
        }

        private void onNegativeBendingStrengthChanged(value_with_units? value)
        {
            if (value is not value_with_units x)
            {
                return;
            }
            _designViewController.modifyModel(context => _ => _._oi(x.value, n => n.recalculateBendingStrength(_designViewController.catalog)));
        }

        private void onShearStrengthChanged(value_with_units? value)
        {
            if (value is not value_with_units x)
            {
                return;
            }
            _designViewController.modifyModel(context => _ => _._oj(x.value, n => n.recalculateBendingStrength(_designViewController.catalog)));
        }

        private void onFirstTouch(IPortableView view)
        {
            if (!_touched)
            {
                _designViewController._oq(view);
            }
            _touched = true;
        }

        private void showFlexuralStrengthLicense(IPortableView a)
        {
            _designViewController._or(view_descriptor.flexural_strength_license);
        }
    }
}
