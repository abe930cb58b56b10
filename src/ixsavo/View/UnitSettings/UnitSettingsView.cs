/*
 * Shows one row per measurement type in the user's preferred units, each a label plus a run of
 * unit buttons, and writes a clicked unit back to the units facade. LayoutSubviews checks whether
 * the built rows still match the facade's preferredUnits and rebuilds them through
 * initializeControls when they don't, then stacks the rows under the title and sets the view's
 * height. A click parses the button's text back into a unit, calls the matching setter, restyles
 * the row's buttons, saves the units and notifies settingsModified. The facade (through userUnits,
 * userContext or receiveProps) and theme must both be set before create, layout or styling runs,
 * because each of these uses them directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using jalrofen.view;
using jalrofen.app;
using jalrofen.app.session;
using jalrofen.config;
using jalrofen.numerics;
using jalrofen.core;
using jalrofen.core.config;

using ixsavo.config;
using jalrofen.drawing;
using Ixsavo.View.Common;
using AccelerationUnits = jalrofen.numerics.unit_info;
using AngleUnits = jalrofen.numerics.unit_info;
using AreaMomentUnits = jalrofen.numerics.unit_info;
using DecimalDisplayFormat = jalrofen.numerics.unit_info;
using EnergyDensityUnits = jalrofen.numerics.unit_info;
using ForceUnits = jalrofen.numerics.unit_info;
using ForcePerLengthUnits = jalrofen.numerics.unit_info;
using LengthUnits = jalrofen.numerics.unit_info;
using MassUnits = jalrofen.numerics.unit_info;
using PressureUnits = jalrofen.numerics.unit_info;
using StrainUnits = jalrofen.numerics.unit_info;
using TorqueUnits = jalrofen.numerics.unit_info;
using UnitSystem = jalrofen.numerics.unit_info;

namespace ixsavo.view.settings
{
    internal partial class UnitSettingsView : PortableGroupView
    {
        /// <summary>
        /// One laid-out row: its label, its buttons in creation order, and the capitalized type
        /// name that LayoutSubviews parses back into a MeasurementType to check the row still
        /// matches.
        /// </summary>
        class UnitRowView
        {
            /// <summary>
            /// True when the type has exactly one unit entry; such a row gets a single plain button
            /// instead of a toggle group.
            /// </summary>
            public bool isSubtype;
            public string unitSemantic;
            public IPortableView label;
            public readonly List<PortableButton> buttons = new List<PortableButton>();
        }

        LightweightUserUnitsFacade _userUnits;
        /// <summary>
        /// Keyed by MeasurementType.ToString(); holds the same button instances as unitRows, in the
        /// same order, and is how layout, clicks and onUpdateViewModel find a type's buttons.
        /// </summary>
        readonly Dictionary<string, List<PortableButton>> UnitTypeToButtons = new Dictionary<string, List<PortableButton>>();

        public LightweightUserUnitsFacade userUnits { get => _userUnits; set => _userUnits = value; }

        PortableLabelView title;
        readonly List<UnitRowView> unitRows = new List<UnitRowView>();

        private Action<LightweightUserUnitsFacade> _settingsModified;

        /// <summary>
        /// Write-only; called with the facade after each unit change has been saved.
        /// </summary>
        public Action<LightweightUserUnitsFacade> settingsModified { set => _settingsModified = value; }

        Font titleFont => jalrofenApp.IsDialog ? GetPlatformPreferences().DefaultFont : GetPlatformPreferences().RegularFont;

        private theme _theme;

        public theme theme
        {
            set
            {
                _theme = value;
            }
        }


        /// <summary>
        /// Example: with a title font 14 high this is 17 in a dialog and 19 otherwise.
        /// </summary>
        double titleRowHeight => (jalrofenApp.IsDialog ? 3 : 5) + titleFont.height;

        double labelHeight => uiSizing.getButtonHeight();

        double spacing => uiSizing.getSpacingBetweenRows();

        double buttonHeight => uiSizing.getButtonHeight();

        public override void create()
        {
            base.create();

            title = new PortableLabelView();
            // Initial title is the name of the current length unit's unit system; LayoutSubviews
            // replaces it with fixed text when more than one type is shown.
            title.text = _userUnits.getUnitSubtype(MeasurementType.Length).GetUnitSystem().GetName();
            Controls.Add(title);
        }


        /// <summary>
        /// Only defers to the base; each button's click action is wired in initializeControls as
        /// the button is built.
        /// </summary>
        public override void wireEvents()
        {
            base.wireEvents();
        }

        public override void unwireEvents()
        {
            base.unwireEvents();
        }

        /// <summary>
        /// Rebuilds every row from preferredUnits, then lays them out again now that rows exist.
        /// </summary>
        void initializeControls()
        {
            void setPreferredWidth(PortableButton button, int width)
            {
                button.preferredWidth = width;
            }
            
            // Old labels and buttons must be removed from the view before the lists are cleared,
            // or they stay on screen after the rebuild.
            foreach (var row in unitRows)
            {
                Controls.removeSubview(row.label);
                foreach (var btn in row.buttons) Controls.removeSubview(btn);
            }
            unitRows.Clear();
            UnitTypeToButtons.Clear();

            // Sorting by the enum's integer value puts rows in MeasurementType order, whatever
            // order the dictionary holds.
            foreach (var x in _userUnits.preferredUnits.OrderBy(item => (int)item.Key))
            {
                UnitRowView unitRow = new UnitRowView();
                unitRow.isSubtype = x.Value.Count == 1;

                var typeInfo = MeasureTypeExtensions.getInfo(x.Key);

                // label
                unitRow.unitSemantic = typeInfo.capitalizedName;
                string labelString = typeInfo.capitalizedName + ":";
                // Multi-unit rows get a plain label; a single-unit row's label is a
                // LabelButtonUIViewEx.
                if (x.Value.Count > 1) (unitRow.label = new PortableLabelView()).text = labelString;
                else (unitRow.label = new LabelButtonUIViewEx()).text = labelString;
                
                Controls.Add(unitRow.label);

                // buttons
                PortableButton firstButton = null;
                bool first = true;
                // Button kind follows position: a single-unit row gets one plain 114-wide button
                // showing the label text; otherwise the first is a right toggle 66 wide, the last
                // a left-aligned left toggle 90 wide, and any between are mid toggles 70 wide.
                // Example: three units give widths 66, 70, 90; two give 66 and 90.
                foreach (var y in x.Value)
                {
                    PortableButton btn;
                    // The default 66 is the width the first-toggle branch keeps.
                    double buttonWidth = 66;
                    if (unitRow.isSubtype)
                    {
                        (btn = new PortableButton()).text = labelString;
                        setPreferredWidth(btn, 114);
                        buttonWidth = 114;
                    }
                    else if (first)
                    {
                        btn = new PortableToggleRightButton();
                        (btn as PortableButton).text = y.Key.name;
                        setPreferredWidth(btn, 66);
                    }
                    else if (y.Key == _userUnits.preferredUnits[x.Key].Last().Key)
                    {
                        btn = new PortableToggleLeftButton();
                        (btn as PortableButton).text = y.Key.name;
                        btn.alignment = Alignment.MIDDLE_LEFT;
                        setPreferredWidth(btn, 90);
                        buttonWidth = 90;
                    }
                    else
                    {
                        btn = new PortableToggleMidButton();
                        (btn as PortableButton).text = y.Key.name;
                        setPreferredWidth(btn, 70);
                        buttonWidth = 70;
                    }

                    unitRow.buttons.Add(btn);
                    Controls.Add(btn);
                    btn.wireAction(handleButtonClick);
                    // Every button starts unselected; the current unit is highlighted later by
                    // onUpdateViewModel or a click.
                    setUnselectedStyles(btn);

                    if (first) firstButton = btn;

                    // Provisional frame only; LayoutButton sets the real one.
                    btn.bounds = new double[] { 0, 0, buttonWidth, 24 };
                    
                    // The type's list is created with its first button, so every later button
                    // appends to the same list.
                    if (!UnitTypeToButtons.ContainsKey(x.Key.ToString()))
                        UnitTypeToButtons.Add(x.Key.ToString(), new List<PortableButton>());
                    UnitTypeToButtons[x.Key.ToString()].Add(btn);
                    first = false;
                }
                // Provisional label frame; LayoutSubviews replaces it.
                unitRow.label.bounds = new double[] { 0, 0, 75, 24 };

                unitRows.Add(unitRow);
            }
            LayoutSubviews();

        }

        /// <summary>
        /// performs layout of subviews
        /// </summary>
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            // rebuild controls as necessary
            bool controlsNeedBuilding = unitRows.Count == 0;
            IEnumerable<KeyValuePair<MeasurementType, Dictionary<unit_info, unit_info_data>>> curUnitTypes = _userUnits.preferredUnits;
            // Walks the rows alongside the preferredUnits enumerator: a multi-unit row compares
            // the type parsed from its name with the current key, and a single-unit row compares
            // its button text with the measurement of the entry's last unit. The first mismatch
            // forces a rebuild.
            if (!controlsNeedBuilding)
            {
                // compare the curUnitTypes with the data hanging off of the unitRows
                var enumerator = curUnitTypes.GetEnumerator();
                // Moves the enumerator onto the first entry before any comparison reads Current.
                enumerator.MoveNext();
                foreach (var unitRow in unitRows)
                {
                    if (!unitRow.isSubtype)
                    {
                        var unitInfo = unitRow.unitSemantic.BestMatch<MeasurementType>();
                        if (enumerator.Current.Key != unitInfo)
                        {
                            controlsNeedBuilding = true;
                            break;
                        }
                        enumerator.MoveNext();
                    }
                    else
                    {
                        if (unitRow.buttons[0].text != enumerator.Current.Value.Last().Key.measurement)
                        {
                            controlsNeedBuilding = true;
                            break;
                        }
                        enumerator.MoveNext();
                    }
                }
            }
            if (controlsNeedBuilding)
            {
                initializeControls();
            }

            // Content width is clamped to at least 400 and at most the view width less 80.
            // Example: width 600 gives 520; width 300 gives 220, raised to 400.
            const double minControlWidth = 400;
            double maxControlWidth = bounds[width] - 80;
            double window_width = Math.Max(minControlWidth, Math.Min(maxControlWidth, bounds[width]));

            // Title sits 20 in from the left and 10 down, inset 20 on each side.
            title.bounds = new double[] { 20, 10, window_width - 40, titleRowHeight };


            double curOrdinateY = titleRowHeight;
            // Labels end at x 175 and buttons start 35 further on, at 210.
            double labelColumnRight = 175;

            // With several types, only those whose info has hasMeasurementTypeEnum are laid out,
            // matched to unitRows by position through i.
            if (_userUnits.preferredUnits.Count > 1)
            {
                int i = 0;
                foreach (var x in curUnitTypes.Where(item => item.Key.GetInfo().hasMeasurementTypeEnum))
                {
                    UnitRowView row = unitRows[i++];
                    // Centres the 24-high label on a row of labelHeight. Example: labelHeight 30
                    // at y 19 puts the label at 22.
                    row.label.bounds = new double[] { 15, curOrdinateY + labelHeight / 2 - 12, labelColumnRight-15, 24 };

                    double curOrdinateX = labelColumnRight + 35;

                    int j = 1;
                    foreach (var btn in UnitTypeToButtons[x.Key.ToString()])
                    {
                        LayoutButton(ref row, btn, ref curOrdinateX, j-1);
                        j++;
                    }

                    // Each row takes a fixed 30 of height.
                    curOrdinateY += 30;
                }
                title.text = "Preferred Unit System";
            }
            else
            {
                // Single requires exactly one entry; with an empty preferredUnits it throws.
                var x = curUnitTypes.Single();
                UnitRowView unit = unitRows[0];

                // The single row's label starts 15 past the title's left edge, at 35.
                unit.label.bounds = new double[] { title.bounds[0]+15,
                    curOrdinateY + labelHeight / 2 - 12,
                    labelColumnRight-15, 24};

                double curOrdinateX = labelColumnRight + 35;
                int index = 0;
                foreach (var btn in UnitTypeToButtons[x.Key.ToString()])
                {
                    LayoutButton(ref unit, btn, ref curOrdinateX, index);
                    ++index;
                }

                curOrdinateY += 30;


            }
            // Adds a 35 bottom margin, then keeps the height at least 200. Example: two rows under
            // a 19-high title give 19 + 60 + 35 = 114, raised to 200.
            curOrdinateY += 35;

            if (curOrdinateY < 200) curOrdinateY = 200;

            // Writes the height into the array last read from the frame; boundsChanged hands that
            // array back to the base frame.
            bounds[height] = curOrdinateY;

            boundsChanged();
        }



        /// <summary>
        /// Unselected style plus a "Select ..." tooltip naming the button's text.
        /// </summary>
        void setUnselectedStyles(PortableButton button)
        {
            button.nativeControl.toolTip = "Select " + button.text;
            _theme.styleButton(button, false);
        }

        void setSelectedSyles(PortableButton button)
        {
            button.nativeControl.toolTip = "Selected: " + button.text;
            _theme.styleSelectedButton(button, true);
        }

        /// <summary>
        /// Parses the button text as a unit; when the text also names a MeasurementType, as the
        /// single-unit row's button does, the unit type comes from that type's info instead. The
        /// measurement type then picks the button group and the setter.
        /// </summary>
        void handleButtonClick(IPortableView sender)
        {
            PortableButton btn = sender as PortableButton;
        	
            var buttonDesc = btn.text;
            var unitType = btn.text.BestMatch<unit_info>();
            var unitSubtype = buttonDesc.BestMatch<MeasurementType>();
            if (unitSubtype != MeasurementType.None) unitType = unitSubtype.GetInfo().unitType;
            var groupedButtons = UnitTypeToButtons[unitType.measurementType.ToString()];
            

            switch (unitType.measurementType.ToString())
            {
                case unit_info.Acceleration:
                    _userUnits.SetAcceleration(buttonDesc.BestMatch<AccelerationUnits>());
                    break;
                case unit_info.Angle:
                    _userUnits.SetAngle(buttonDesc.BestMatch<AngleUnits>());
                    break;
                case unit_info.AreaMoment:
                    _userUnits.SetAreaMoment(buttonDesc.BestMatch<AreaMomentUnits>());
                    break;
                case unit_info.Decimal:
                    _userUnits.SetDecimal(buttonDesc.BestMatch<DecimalDisplayFormat>());
                    break;
                case unit_info.EnergyDensity:
                    _userUnits.SetEnergyDensity(buttonDesc.BestMatch<EnergyDensityUnits>());
                    break;
                case unit_info.Force:
                    _userUnits.SetForce(buttonDesc.BestMatch<ForceUnits>());
                    break;
                case unit_info.ForcePerDistance:
                    _userUnits.SetForcePerLength(buttonDesc.BestMatch<ForcePerLengthUnits>());
                    break;
                case unit_info.ForcePerArea:
                    _userUnits.SetPressure(buttonDesc.BestMatch<PressureUnits>());
                    break;
                // Length also switches displayUnits to the unit system parsed from the same text.
                case unit_info.Length:
                    _userUnits.SetLength(buttonDesc.BestMatch<LengthUnits>());
                    _userUnits.displayUnits = buttonDesc.BestMatch<UnitSystem>();
                    break;
                case unit_info.Mass:
                    _userUnits.SetMass(buttonDesc.BestMatch<MassUnits>());
                    break;
                // Pressure and ForcePerArea both go through SetPressure.
                case unit_info.Pressure:
                    _userUnits.SetPressure(buttonDesc.BestMatch<PressureUnits>());
                    break;
                case unit_info.Strain:
                    _userUnits.SetStrain(buttonDesc.BestMatch<StrainUnits>());
                    break;
                case unit_info.Torque:
                    _userUnits.SetTorque(buttonDesc.BestMatch<TorqueUnits>());
                    break;
                // A measurement type with no case here throws, after the group lookup has already
                // run.
                default:
                    throw new Exception("can't set button to unknown unitType");
            }
            // Clears the whole group before marking the clicked button, so exactly one button in
            // the row shows as selected.
            foreach (var b in groupedButtons) setUnselectedStyles(b);
            setSelectedSyles(btn);
            _userUnits.update();

            // The settings screen's frame is captured before saving, notifying and relayout, and
            // put back afterwards, so it ends on the frame it had before these steps.
            var bounds = _userUnits.getSettingsActivityBounds();
           

            _userUnits.saveUnits();
            _settingsModified?.Invoke(_userUnits);
            onUpdateViewModel();
            LayoutSubviews();
            Invalidate();

            _userUnits.setSettingsActivityBounds(bounds);
            // Registers a close handler only when a settings screen is showing this view.
            g_settingsActivity?.registerCloseHandler();

        }
        /// <summary>
        /// Styles each button as selected when its text equals the nameId of its type's current
        /// unit, and as unselected otherwise, so the highlight follows the facade's state.
        /// </summary>
        public override void onUpdateViewModel()
        {
            foreach (var sel in _userUnits.preferredUnits)
            {
                foreach (var subtype in sel.Value)
                {
                    foreach (var btn in UnitTypeToButtons[sel.Key.ToString()])
                    {
                        bool isTarget = btn.text == _userUnits.getUnitSubtype(sel.Key).nameId;
                        _theme.styleButton(btn, isTarget);

                    }
                }
            }
            base.onUpdateViewModel();
        }

        // What the units view lays itself out with, and what it is given: the user's units.
        const int width = 2, height = 3;

        /// <summary>The settings screen showing this view, if one does.</summary>
        internal static DeflectionSettingsActivity g_settingsActivity;

        /// <summary>
        /// Copy of the frame taken on each read of bounds and written back by boundsChanged.
        /// </summary>
        double[] _bounds;

        /// <summary>The frame as {x, y, width, height}: read from the frame, kept until boundsChanged gives it back.</summary>
        new double[] bounds => _bounds = base.bounds;

        /// <summary>
        /// Pushes the cached frame, with any element changes, back to the base view.
        /// </summary>
        void boundsChanged() => base.bounds = _bounds;

        /// <summary>
        /// Subviews are added to this view itself.
        /// </summary>
        PortableGroupView Controls => this;

        static platform_preferences GetPlatformPreferences() => platform_preferences.current;

        /// <summary>
        /// Takes the facade from the context's preferred units.
        /// </summary>
        public user_context userContext { set => _userUnits = value.preferredUnits; }

        /// <summary>
        /// Replaces the facade; rows are rebuilt on the next layout if its units no longer match
        /// them.
        /// </summary>
        public void receiveProps(jalrofen.config.LightweightUserUnitsFacade userUnits) => _userUnits = userUnits;

        /// <summary>Puts the button at <paramref name="x"/> on its row's line, as wide as it asks, and moves x past it.</summary>
        void LayoutButton(ref UnitRowView row, jalrofen.view.PortableButton button, ref double x, int index)
        {
            // The button takes its y from its row's label, so buttons and label share a line; the
            // height is the standard button height.
            button.bounds = new double[] { x, row.label.bounds[1], button.preferredWidth, buttonHeight };
            x += button.preferredWidth;
        }
    }


}
