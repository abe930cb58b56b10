/*
 * A home-screen card that starts a new design. It paints a translucent title bar with its text,
 * then a rounded inner box with a plus sign inside it. On click it builds a model with the factory
 * given to setDesignModel and passes that model to onNewCardClicked. handleClick calls the factory
 * directly, so setDesignModel must run before the card can be clicked. wireEvents hooks the click
 * and unwireEvents removes it.
 */
using System;

using jalrofen.view;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.numerics;
using jalrofen.drawing;
using jalrofen.core;
using jalrofen.nat;
using ixsavo.model.design;
using ixsavo.view.beam;
using static ixsavo.view.home.BeamerViewDefn;
using Point = jalrofen.drawing.point;

namespace ixsavo.view.home
{
    internal class CardView : PortableButton
    {
        user_context _userContext;

        public user_context userContext { set => _userContext = value; }

        public readonly BeamView beamView = new BeamView();

        private Action<BeamAnalysisModel> _onNewCardClicked;

        private Func<BeamAnalysisModel> _modelFactory;

        /// <summary>
        /// Derived from beamWidth and cardAspectRatio, both taken from BeamerViewDefn. A design
        /// card of the same width has this height.
        /// </summary>
        public static double minHeight => beamWidth / cardAspectRatio;

        public Action<BeamAnalysisModel> onNewCardClicked { set => _onNewCardClicked = value; }
        theme theme => togglesAreDark.value ? theme.dark : theme.light;

        /// <summary>
        /// The default text is what the blank card shows. CreateNewModelView replaces it for
        /// template and Recent cards.
        /// </summary>
        public CardView()
        {
            text = "Create New...";
            setForeground(sRGB.white);
            setBackground(sRGB.DarkGray);
        }

        // The card's background is its style's (paint draws the title bar, outline and plus over it).
        public override void create()
        {
            base.create();
            backgroundColor = NormalStyle.BackgroundColor.Value;
        }

        public override void wireEvents()
        {
            base.wireAction(handleClick);

            base.wireEvents();
        }

        public override void unwireEvents()
        {
            base.unwireAction(handleClick);

            base.unwireEvents();
        }

        public override void paint(IGraphics g)
        {
            double boundsWidth = bounds[width];
            // A margin of 15% of the width on each side. At width 150 it is 22.5, so the inner box
            // runs from x 22.5 to 127.5 and starts 22.5 below the title bar.
            double horzMargin = boundsWidth * 0.15;

            // r is used three ways: as the inner box's corner radius, as the title text's offset
            // from the top, and as the inset of the plus arms from the box edges.
            double r = 12;
            Point innerRectLeftTop = new Point(horzMargin, titleBarHeight + horzMargin);
            Point innerRectRightBottom = new Point(boundsWidth - horzMargin, bounds[height] - horzMargin);
            g.drawLine(new sRGB(1, 1, 1, 0.3f), new Point(0, 0), new Point(boundsWidth, 0));
            // Fills the band from the top edge down to titleBarHeight. The text is drawn centred
            // at half the width and top-aligned r below the top.
            g.fillRect_Rgb(new sRGB(1, 1, 1, 0.25f), new Point(0, 0), new Point(boundsWidth, titleBarHeight))
            .setColor(foregroundColor).drawChars(text, new num(boundsWidth / 2), new num(r), new AlignmentInfo(KnuthAlignment.Top));
            // Fills and outlines the inner box, then draws the plus. The vertical arm sits at half
            // the width and stops r inside the box; the horizontal arm sits at half the bounds
            // height.
            g.setColor(new sRGB(1, 1, 1, 0.1f))
           .fillRoundRect(innerRectLeftTop, innerRectRightBottom, new Point(r, r))
           .setColor(new sRGB(1, 1, 1, 0.2f))
           .setColor(foregroundColor)
           .setStroke(2)
           .drawRoundRect(innerRectLeftTop, innerRectRightBottom, new Point(r, r))
           .drawLine(new Point(boundsWidth / 2, innerRectLeftTop.y + r), new Point(boundsWidth / 2, innerRectRightBottom.y - r))
           .drawLine(new Point(innerRectLeftTop.x + r, bounds[height] / 2), new Point(innerRectRightBottom.x - r, bounds[height] / 2));
        }

        // The card's bounds are {x, y, width, height}.
        const int width = 2, height = 3;

        // The colour the card's title and outline are drawn in.
        color foregroundColor => NormalStyle.ForegroundColor ?? colors.White;

        public void setDesignModel(Func<BeamAnalysisModel> modelFactory)
        {
            _modelFactory = modelFactory;

        }

        void handleClick(IPortableView sender)
        {

            // The factory runs on every click, so a template card hands out a new model each time.
            _onNewCardClicked?.Invoke(_modelFactory());
        }
    }
}
