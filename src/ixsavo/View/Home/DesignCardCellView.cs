/*
 * A list cell that shows one stored design. It draws a BeamView sketch of the model, a title, and
 * a detail line with estimated volume and mass. An ellipsis button passes its native view and the
 * model to onOptionsClicked. setDesignModel sets the texts, applies the theme's section setter to
 * the four shaped types, and then hands the model to the sketch. create builds and adds the
 * subviews. LayoutSubviews gives the sketch the top two thirds and sizes the button from the
 * height that is left. like makes a new cell that carries the same options handler.
 */
using System;

using jalrofen.view;
using jalrofen.config;
using jalrofen.numerics;
using jalrofen.drawing;
using jalrofen.core;

using ixsavo.config;
using ixsavo.model.design;
using ixsavo.view.beam;
using AppKit;
using Ixsavo.View.Common;
using jalrofen.core.config;
using jalrofen.app.environment;
using ixsavo.view.analytics;
using CoreGraphics;
using jalrofen.drawing;
using static ixsavo.view.home.BeamerViewDefn;
using ixsavo.view.settings;
using ixsavo.view.design.loadpanel;

namespace ixsavo.view.home
{
    internal class DesignCardCellView : PortableCellView
    {
        Action<INativeView, BeamAnalysisModel> _onOptionsClicked;

        public Action<INativeView, BeamAnalysisModel> onOptionsClicked { set => _onOptionsClicked = value; }


        readonly BeamView beamView = new BeamView();

        BeamAnalysisModel _model;

        color beamForeground { set => beamView.ForegroundColor = value; }

        color beamBackground;

        RoundButtonUIViewEx ellipsisButton;

        BeamAnalysisModel model
        {
            set
            {
                _model = value;
                // For a ShapedBeamModel this is effectiveDimension squared. For a BeamAnalysisFile
                // it is the cross-section area. Any other model gives 0.
                double effective_area = value is ShapedBeamModel shaped ? Math.Pow(shaped.effectiveDimension, 2) : (value as BeamAnalysisFile)?.crossSection?.area.value ?? 0;
                // Shaped models are scaled by 100. The length is 0 unless the model is a
                // BeamAnalysisFile, and then the volume and mass are 0 too. For example, a shaped
                // model with area 4 and length 2 gives 800 before dividing by the volume unit's
                // ReferenceConversion.
                double volume = (value is ShapedBeamModel ? 100 : 1) * ((_model as BeamAnalysisFile)?.beamLength.value ?? 0) * effective_area / theme.volumeUnits.ReferenceConversion;
                // The density is divided by 1000. A volume of 800 with a density of 7.85 gives a
                // mass of 6.28.
                double mass = volume * theme.materialDensity / 1000.0;
                // Falls back to modelId when the model is not a BeamAnalysisFile or its title is
                // null.
                Text = (_model as BeamAnalysisFile)?.title ?? _model.modelId;
                // Both values are shown to one decimal place with their unit names, separated by
                // two spaces.
                DetailText = string.Join("  ", new string[] { volume.ToString("F1") + " " + theme.volumeUnits.key.nameId, mass.ToString("F1") + " " + theme.massUnits.key.nameId });
            }
        }

        theme theme => togglesAreDark.value ? theme.dark : theme.light;

        /// <summary>
        /// The height create gives the cell: width divided by cardAspectRatio.
        /// </summary>
        public static double minHeight => width / cardAspectRatio;


        public DesignCardCellView()
        {
            // These colours are set before create, which paints the sketch's root view with
            // beamBackground.
            beamForeground = beamColors.foreground;
            beamBackground = beamColors.black;
        }
        public override void create()
        {
            beamView.preferredSize = new double[] { beamWidth, beamHeight };
            // A starting frame only. style and LayoutSubviews replace the sketch's bounds later.
            beamView.bounds = new double[] { 26, 20, beamView.preferredSize[0], beamView.preferredSize[1] };
            beamView.setLabelVisibility(LabelVisibility.Invisible);

            ellipsisButton = new RoundButtonUIViewEx();
            ellipsisButton.TextFont = new Font("", 38 * 0.7);
            ellipsisButton.selected_TextColor = colors.Gray;

            ellipsisButton.Text = "\u2026";
            ellipsisButton.bounds = new double[] { 14, 140, ResourceConfig.EllipsisIconHitboxSize, ResourceConfig.EllipsisIconHitboxSize };
            ellipsisButton.setForeground(sRGB.white.withAlpha(255));
            ellipsisButton.setBackground(sRGB.black.withAlpha(85));
            ellipsisButton.backgroundRoundCornerRadius = 19;

            bounds = new double[] { 0, 0, width, minHeight }; // the list keeps a cell's own height
            base.create();

            backgroundRoundCornerRadius = 8;
            // Turning off masking lets the layer draw content outside its rounded bounds.
            nativeControl.layer.masksToBounds = false;

            addSubviews(beamView.rootView);
            // The sketch's root view draws through the BeamView's drawContent.
            beamView.rootView.Paint = beamView.drawContent;
            beamView.rootView.backgroundColor = beamBackground;
            beamView.rootView.nativeView.userInteractionEnabled = false; // the sketch only draws: a click on it goes on to the card
            addSubviews(ellipsisButton);

            beamView.setWidth( beamWidth );
            beamView.setHeight( beamHeight );
        }

        public override void style()
        {
            base.style();

            if (alwaysSelected)
            {
                backgroundView.backgroundColor = sRGB.colorFromHex(theme.defaultGroupBoxStroke);
                nativeControl.layer.cornerRadius = 8;
                backgroundView.backgroundRoundCornerRadius = 8;
        
            }
            else
            {
                backgroundView.backgroundColor = sRGB.colorFromHex(theme.defaultGroupBoxStroke);
                nativeControl.layer.cornerRadius = 8;
                backgroundView.backgroundRoundCornerRadius = 8;
            }

            // Insets the sketch by 5 on each side of a width × 200 box. LayoutSubviews later
            // replaces these bounds with its own.
            var insetBounds = new double[] { 5, 5, width - 2 * 5, 200 - 2 * 5 };
            beamView.bounds = insetBounds;
        }

        public override void wireEvents()
        {
            base.wireEvents();
            ellipsisButton.wireAction(handleEllipsisClick);
        }
        public override void unwireEvents()
        {
            ellipsisButton.unwireAction(handleEllipsisClick);
            base.unwireEvents();
        }


        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            double gap = 3;
            // The sketch takes the full width and 67% of the height. The button's size comes from
            // the rest of the height, less 3 above and 3 below.
            beamView.bounds = new double[] { 0, 0, frame.width, frame.height * 0.67 };
            double switcherHeight = frame.height - beamView.bounds[3] - 2 * gap;

            // For a 240 × 180 frame, the sketch is 120.6 high and switcherHeight is 180 − 120.6 −
            // 6 = 53.4. That gives a 53.4 square button at x 186.6, y 3.
            ellipsisButton.bounds = new double[] { frame.width - switcherHeight, gap, switcherHeight, switcherHeight };

        }

        public void setDesignModel(BeamAnalysisModel model, PersistedCrossSectionModel maybeSection)
        {
            this.model = model;

            // Only the four shaped types are updated, using the theme's setter (or none). A stored
            // section is passed in when one exists. Other models go to the sketch unchanged.
            switch (model)
            {
                case UShape ushape:
                    if (maybeSection != null)
                    {
                        ushape.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor(), maybeSection);
                    }
                    else
                    {
                        ushape.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor());
                    }
                    break;
                case IShape ishape:
                    if (maybeSection != null)
                    {
                        ishape.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor(), maybeSection);
                    }
                    else
                    {
                        ishape.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor());
                    }
                    break;
                case TBeam tbeam:
                    if (maybeSection != null)
                    {
                        tbeam.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor(), maybeSection);
                    }
                    else
                    {
                        tbeam.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor());
                    }
                    break;
                case CircularBeam cBeam:
                    if (maybeSection != null)
                    {
                        cBeam.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor(), maybeSection);
                    }
                    else
                    {
                        cBeam.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor());
                    }
                    break;
                default:
                    break;
            }

            // The sketch gets the model after its section is applied, so it draws the final
            // dimensions.
            beamView.setDesignModel(model);

        }


        public override void paint(IGraphics g)
        {
            alwaysSelected = true;
        }

        void handleEllipsisClick(IPortableView sender)
        {
            // CardListView's displayEllipsisMenu uses this native view as the anchor for its
            // context menu.
            _onOptionsClicked?.Invoke(sender.nativeView, _model);
        }

        // A new card with the same options handler.
        protected override PortableCellView like() => new DesignCardCellView { onOptionsClicked = _onOptionsClicked };
    }
}
