using System;
using AppKit;
using jalrofen.app;
using jalrofen.app.environment;
using jalrofen.view;

namespace ixsavo.view.home
{
    class DeleteFileMessageView
    {
        INativeAlert alert;

        public void wireEvents()
        {

        }

        public void unwireEvents()
        {

        }

        public void show(Action callback)
        {
            alert = jalrofenApp.NewInformationalYesNoActivity("WARNING!", "Are you sure?");
            alert.setWindowStatus(false);
            alert.OnEvaluation =accepted=>
            {
                alert.setWindowStatus(true);
                if (accepted) callback();
            };
        }
    }
}
