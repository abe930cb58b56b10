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

namespace ixsavo.view.home
{
    internal class CardView : PortableButton
    {
        user_context _userContext;

        public user_context userContext { set => _userContext = value; }

        public readonly BeamView beamView = new BeamView();

        private Action<BeamAnalysisModel> _onNewCardClicked;

        private Func<BeamAnalysisModel> _modelFactory;

        public static double minHeight => beamWidth / cardAspectRatio;

        public Action<BeamAnalysisModel> onNewCardClicked { set => _onNewCardClicked = value; }
        theme theme => togglesAreDark.value ? theme.dark : theme.light;

        public CardView()
        {
            text = "Create New...";
            setForeground(sRGB.white);
            setBackground(sRGB.DarkGray);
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
            double boundsWidth = frame.width;
            double horzMargin = boundsWidth * 0.15;

            double r = 12;
            point innerRectLeftTop = new point(horzMargin, titleBarHeight + horzMargin);
            point innerRectRightBottom = new point(boundsWidth - horzMargin, frame.height - horzMargin);
            g.DrawLine(new Pen(new color(1, 1, 1, 0.3f), 1), 0, 0, boundsWidth, 0);
            g.FillRectangle(new SolidBrush(new color(1, 1, 1, 0.25f)), 0, 0, boundsWidth, titleBarHeight);
            g.DrawString(text, NormalStyle.Font ?? new Font("", 13), new SolidBrush(NormalStyle.ForegroundColor ?? colors.White), boundsWidth / 2, r, HorizontalAlignment.Center, VerticalAlignment.Above);
            g.FillRoundedRectangle(new SolidBrush(new color(1, 1, 1, 0.1f)),
                innerRectLeftTop.x, innerRectLeftTop.y, innerRectRightBottom.x - innerRectLeftTop.x, innerRectRightBottom.y - innerRectLeftTop.y, r);
            var pen = new Pen(new color(1, 1, 1, 0.2f), 1);
            pen = new Pen(NormalStyle.ForegroundColor ?? colors.White, 1);
            pen.Width = 2;
            g.DrawRoundedRectangle(pen, innerRectLeftTop.x, innerRectLeftTop.y, innerRectRightBottom.x - innerRectLeftTop.x, innerRectRightBottom.y - innerRectLeftTop.y, r);
            g.DrawLine(pen, boundsWidth / 2, innerRectLeftTop.y + r, boundsWidth / 2, innerRectRightBottom.y - r);
            g.DrawLine(pen, innerRectLeftTop.x + r, frame.height / 2, innerRectRightBottom.x - r, frame.height / 2);
        }

        public void setDesignModel(Func<BeamAnalysisModel> modelFactory)
        {
            _modelFactory = modelFactory;

        }

        void handleClick(IPortableView sender)
        {

            _onNewCardClicked?.Invoke(_modelFactory());
        }
    }
}
