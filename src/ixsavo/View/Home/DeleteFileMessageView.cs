/*
 * Asks for confirmation through a platform alert and runs the callback only when ButtonPressed
 * reports accepted. Each call to show creates a new alert, which replaces the one held.
 */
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
            alert = Platform.Current.UIFramework.createAlert();
            alert.initialize("WARNING!\nAre you sure?", "No", "Yes");
            alert.ButtonPressed =accepted=>
            {
                if (accepted) callback();
            };
            alert.show();
        }
    }
}
