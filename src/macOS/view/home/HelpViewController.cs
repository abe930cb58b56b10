using ixsavo.osx.view;

namespace ixsavo.view.home
{
    // The home toolbar's help: opens the help page.
    class HelpViewController
    {
        public void showHelp()
        {
            ixsavo.app.mediator.mediator.openUrl(Strings.HELP_URL);
        }
    }
}
