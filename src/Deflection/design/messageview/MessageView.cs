using jalrofen.view;
using jalrofen.config;
using jalrofen.type;
using jalrofen.core.app.config;
using jalrofen.drawing;
using jalrofen.config.fonts;
using jalrofen.core.config;
using ixsavo.model.calculation;

namespace ixsavo.view.design.messageview
{
    class MessageView : APortableView
    {
        private message_view_view_model? _viewModel;

        public message_view_view_model? viewModel { set { _viewModel = value; } }

        private theme theme { get { return app_context.configurationsFacade.themeConfiguration.strict_value(); } }

        public override void paint(IGraphics g)
        {
            base.paint(g);
            if (_viewModel is message_view_view_model message)
            {
                g.drawText(message.message, theme.enabledColors(true).FontColor, theme.bodyFont, jalrofen.core.config.device.iphone.coordinates.Rectangle.makeWithSize(
                message.margin, message.margin,
                canvas_size() - message.margin * 3 - (message.icon.size.width + message.margin), canvas_size() - message.margin * 2
            ),
                text_align.left, text_align.center, false);
                g.drawImage(jalrofen.core.config.device.iphone.coordinates.Rectangle.makeWithCoords(message.margin, message.margin * 2, message.icon.size.width, message.icon.size.height), message.icon);
            }
        }

        public MessageView()
        {
        }
    }
}
