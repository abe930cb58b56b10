/*
 * Builds a card of titled sections whose only input is a dimensionless deflection-limit
 * denominator. create adds each title through next, then the denominator row, and LayoutSubviews
 * stacks all subviews top-down. wireEvents attaches the input to the design controller, so writes
 * go to its edit controller. receiveProps loads a limits_model into the input, then restyles and
 * rewires. Because wireEvents assigns the handler rather than adding it, repeated calls replace
 * the handler instead of stacking it.
 */
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.core.application;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.components;
using jalrofen.numerics;

using ixsavo.view;
using ixsavo.view.touch.recognizer;
using ixsavo.view.nls;
using ixsavo.view.components;
using ixsavo.view.design.controller;
using ixsavo.view.design.numpad;

using ixsavo.model.design;
using System.Runtime.CompilerServices;
using System;

namespace ixsavo.view.design.limitscard
{
    using static ColorSpecification;

    class LimitsCard : APortableView
    {
        BeamDesignViewController _designViewController;

        public BeamDesignViewController designViewController {
            [MethodImpl (MethodImplOptions.NoInlining)]
            set {
                _designViewController = value;
            }
        }

        /// <summary>
        /// wireEvents reads this and copies it to the input, so a change takes effect only at the
        /// next wireEvents, such as the one receiveProps runs.
        /// </summary>
        bool _isReadOnly;

        public bool isReadOnly {
            [MethodImpl (MethodImplOptions.NoInlining)]
            set {
                _isReadOnly = value;
            }
        }

        ValueWithUnitsInputView deflectionLimitDenominatorInput;

        theme theme { [MethodImpl (MethodImplOptions.NoInlining)]
            get; }

        stylesheet editableStyle { [MethodImpl (MethodImplOptions.NoInlining)]
            get; }

        stylesheet readOnlyStyle { [MethodImpl (MethodImplOptions.NoInlining)]
            get; }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void create()
        {
            // Each title is just a label added to subviews, so a section is its title followed by
            // the rows added after it, in order.
            next(LimitsStrings.SERVICEABILITY_LIMIT);
            {
                // LayoutSubviews uses LayoutHeight 36 as this row's height and overwrites its
                // width with the card's width.
                var denominatorRow = new APortableView
                {
                    StyleID = StateNormal,
                    FillPolicy = FillPolicy.MATCH_PARENT,
                    LayoutHeight = 36,
                    SizeWidth = 0
                };
                // The label must stay the row's first subview. LayoutSubviews casts subviews[0] to
                // Label and reads its LayoutWidth of 200.
                denominatorRow
                .add(
                    new Label
                    {
                        isFoldable = true,
                        Text = LimitsStrings.DENOMINATOR + ":",
                        FillPolicy = FillPolicy.MATCH_PARENT,
                        font = theme.editableFont,
                        foreColor = theme.textColor,
                        LayoutWidth = 200,
                        TextAlignment = TextAlignment.START,
                        StyleID = StateNormal,
                        PrimaryStyle = StyleApplier.editable
                    }
                );
                ;
                {
                    // The input is created with an empty label; the row's Label supplies the
                    // caption.
                    deflectionLimitDenominatorInput = new ValueWithUnitsInputView("");
                    deflectionLimitDenominatorInput.EditorField = InputValueTag.DENOMINATOR;

                    denominatorRow
                    .add(
                        deflectionLimitDenominatorInput
                    );
                };
                ;
                denominatorRow.SetContentScrollPosition(0);


                add(denominatorRow);
            };
            ;

            // This second title gets no rows, so it lays out as a bare header below the
            // denominator row.
            next(LimitsStrings.STRENGTH_LIMIT);

            style();
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void style()
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            // These three settings are assigned, not subscribed. Calling wireEvents again just
            // overwrites them with current values.
            deflectionLimitDenominatorInput.numpadController = _designViewController;
            deflectionLimitDenominatorInput.isReadOnly = _isReadOnly;
            deflectionLimitDenominatorInput.onValueChanged = value =>
            {
                // With no controller the write is dropped. A cleared input passes null on as the
                // denominator.
                _designViewController?.editController.handleDeflectionLimitDenominatorWrite(value?.value);
            };
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            // The sections' titles and rows down the card, each row's label at its width beside its input.
            var y = 0d;
            // Each subview gets its LayoutHeight if it is an APortableView with a positive one, or
            // 24 otherwise. For example, a 24-high title and the 36-high row land at y=0 and y=24,
            // and the next title at y=60.
            foreach (var row in subviews)
            {
                var height = row is APortableView r && r.LayoutHeight > 0 ? r.LayoutHeight : 24;
                row.frame = new rectangle(0, y, frame.width, height);
                if (row.subviews.Contains(deflectionLimitDenominatorInput))
                {
                    // The label width is clamped between 0 and the card width. At width 320 the
                    // label takes 200 and the input gets 120 at x=200. At width 150 the label
                    // takes all 150 and the input gets 0.
                    var labelWidth = Math.Max(0, Math.Min(((Label)row.subviews[0]).LayoutWidth, frame.width));
                    row.subviews[0].frame = new rectangle(0, 0, labelWidth, height);
                    deflectionLimitDenominatorInput.frame = new rectangle(labelWidth, 0, frame.width - labelWidth, height);
                }
                y += height;
            }
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void paint(IGraphics g)
        {
            base.paint(g);
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        protected override void touchesEnded(touch_args args)
        {
            // A touch on the card edits its limit.
            deflectionLimitDenominatorInput.TouchesEnded(args);
        }

        public void receiveProps(limits_model model)
        {
            // A null model clears the input with a null value_with_units.
            if (model == null)
            {
                deflectionLimitDenominatorInput.setValue(default(value_with_units?));
            }
            else
            {
                // No limit yet: an empty input the numpad types a denominator in.
                deflectionLimitDenominatorInput.value = model.deflectionLimitDenominator is decimal d ? ixsavo.view.numpad.NumpadState.fromVwu(new value_with_units((double)d, DimensionlessUnits.Dimensionless.key)) : new ixsavo.view.numpad.NumpadState { units = DimensionlessUnits.Dimensionless.key, value = null };
            }

            // The restyle and rewire pick up the current isReadOnly and controller; assignment in
            // wireEvents keeps this from stacking handlers.
            style();
            wireEvents();
        }

        /// <summary>Starts the card's next section under its title.</summary>
        void next(string title)
        {
            // create calls this, so each title is added in the order the sections are declared.
            var header = new PortableLabelView();
            header.Text = title;
            add(header);
        }

        // The limits card stands on the design screen for another product's serviceability, design-limits and connection-limits
        // views: it edits the limits with the design controller their controller (an OtherProductPanel) belongs to.
        public LimitsCard()
        {
            // theme is get-only, so it can be set only here. create reads theme.editableFont, so
            // the card must be built through this constructor first.
            theme = ThemeController.instance.currentTheme; // the colours its label takes
        }

        public LimitsCard(OtherProductPanel controller) : this()
        {
            // The : this() call has already set theme by the time the controller is taken from the
            // panel's parent.
            designViewController = controller.parentViewController;
        }

        /// <summary>
        /// This and designLimitsController both point designViewController at the panel's parent
        /// controller, so whichever is set last wins.
        /// </summary>
        public OtherProductPanel serviceabilityController { set { designViewController = value.parentViewController; } }

        public OtherProductPanel designLimitsController { set { designViewController = value.parentViewController; } }

        /// <summary>The connection-limits table's rows the card was handed (this program has no connection limits).</summary>
        public Tuple<string, double?, double?>[] rows { get; set; }
    }
}
