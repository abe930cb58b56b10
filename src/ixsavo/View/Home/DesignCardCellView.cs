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

namespace ixsavo.view.home
{
    internal class DesignCardCellView : PortableCellView
    {
        Action<INativeView, BeamAnalysisModel> _onOptionsClicked;

        public Action<INativeView, BeamAnalysisModel> onOptionsClicked { set => _onOptionsClicked = value; }


        readonly BeamView beamView = new BeamView();

        BeamAnalysisModel _model;

        RoundButtonUIViewEx ellipsisButton;

        BeamAnalysisModel model
        {
            set
            {
                _model = value;
                double effective_area = Math.Pow((value as ShapedBeamModel).effectiveDimension, 2);
                double volume = new num(100 * _model.length * effective_area, new LengthUnits[] { LengthUnits.Meters, LengthUnits.Meters }).@as(theme.volumeUnits);
                double mass = volume * theme.materialDensity / 1000.0;
                ellipsisButton.appearance.custom = new string[] { volume.ToString("F1") + " " + theme.volumeUnits.symbol, mass.ToString("F1") + " " + theme.massUnits.symbol };
            }
        }

        theme theme => togglesAreDark.value ? theme.dark : theme.light;

        public static double minHeight => width / cardAspectRatio;


        public DesignCardCellView()
        {
            beamForeground = beamColors.foreground;
            beamBackground = beamColors.black;
        }
        public override void create()
        {
            base.create();

            backgroundRoundCornerRadius = 8;
            nativeControl.layer.masksToBounds = false;

            beamView.preferredSize = new double[] { 308, 180 };
            beamView.bounds = new double[] { 26, 20, beamView.preferredSize[0], beamView.preferredSize[1] };
            beamView.setLabelVisibility(LabelVisibility.Invisible);

            ellipsisButton = new RoundButtonUIViewEx();
            ellipsisButton.img_realEstPct = 0.7;
            ellipsisButton.appearance = new ButtonAppearance(beamView, width: 38, height: 38, isCircular: true, fontSize: 16);

            ellipsisButton.imageClip = ButtonAppearance.EllipsisImageFactory().setDisplayStyle(
                ButtonImageDisplayStyle.GRAY_UNLESS_HIGHLIGHTED).setShape(ButtonImageShape.CIRCULAR).setToButtonAppearance();
            ellipsisButton.bounds = new double[] { 14, 140, 38, 38 };
            ellipsisButton.setForeground(sRGB.white.yettaFacade().withAlpha(255));
            ellipsisButton.setBackground(sRGB.black.yettaFacade().withAlpha(85));
            ellipsisButton.backgroundRoundCornerRadius = 19;

            contentArea.Controls.Add(beamView);
            contentArea.Controls.Add(ellipsisButton);

            beamView.setWidth( 308 );
            beamView.setHeight( 180 );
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

            var insetBounds = jalrofen.measure.Bounds.withPadding(new JalrofenSize(width, 200), -5);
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
            beamView.bounds = new double[] { 0, 0, bounds[width], bounds[height] * 0.67 };
            double switcherHeight = bounds[height] - beamView.bounds[height] - 2 * gap;

            ellipsisButton.bounds = new double[] { bounds[width] - switcherHeight, gap, switcherHeight, switcherHeight };

        }

        public void setDesignModel(BeamAnalysisModel model, PersistedCrossSectionModel maybeSection)
        {
            this.model = model;

            switch (model)
            {
                case UShape ushape:
                    UShape us = ushape;
                    if (maybeSection != null)
                    {
                        us.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor(), maybeSection);
                    }
                    else
                    {
                        us.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor());
                    }
                    break;
                case IShape ishape:
                    IShape @is = ishape;
                    if (maybeSection != null)
                    {
                        @is.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor(), maybeSection);
                    }
                    else
                    {
                        @is.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor());
                    }
                    break;
                case TBeam tbeam:
                    TBeam tb = tbeam;
                    if (maybeSection != null)
                    {
                        tb.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor(), maybeSection);
                    }
                    else
                    {
                        tb.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor());
                    }
                    break;
                case CircularBeam cBeam:
                    CircularBeam cb = cBeam;
                    if (maybeSection != null)
                    {
                        cb.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor(), maybeSection);
                    }
                    else
                    {
                        cb.set(theme.sectionSetter ?? sectionSetter.none, theme.workingConstructor());
                    }
                    break;
                default:
                    throw new Exception("wrong type");
            }

            beamView.setDesignModel(model);

        }


        public override void paint(IGraphics g)
        {
            alwaysSelected = true;
        }

        void handleEllipsisClick(IPortableView sender)
        {
            _onOptionsClicked?.Invoke(sender as INativeView, _model);
        }
    }
}
