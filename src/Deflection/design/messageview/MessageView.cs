/*
 * Draws a message view model's text on the left and its icon on the right of the frame; when no
 * model is set, only the base view is drawn.
 */
using jalrofen.view;
using jalrofen.config;
using jalrofen.type;
using jalrofen.core.app.config;
using jalrofen.drawing;
using jalrofen.config.fonts;
using jalrofen.core.config;
using ixsavo.model.calculation;
using ixsavo.view.design.materialcard;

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
                // The text box starts one margin in and leaves room for the icon. With width 320,
                // margin 8 and a 24-wide icon, it is 320 − 24 − (24 + 8) = 264 wide.
                g.drawText(message.message, theme.enabledColors().textColor, theme.body_text_style, new rectangle(
                message.margin, message.margin,
                frame.width - message.margin * 3 - (message.icon.size.width + message.margin), frame.height - message.margin * 2
            ),
                text_align.left, text_align.center, false);
                // The icon sits one margin from the right edge and two margins from the top.
                g.drawImage(new rectangle(frame.width - message.margin - message.icon.size.width, message.margin * 2, message.icon.size.width, message.icon.size.height), message.icon);
            }
        }

        public MessageView()
        {
        }
    }
}
