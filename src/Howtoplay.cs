/*
 * A menu page with one Back entry. Both choosing Back and cancelling lead out of it by exiting
 * every screen the manager holds and pushing a fresh BackgroundScreen and MainMenuScreen.
 * Cancelling asks first through a MessageBoxScreen and rebuilds the menu only when that box is
 * accepted.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Ballbuster
{
    class Howtoplay : MenuScreen
    {
        public Howtoplay() : base("")
        {
            // Create our menu entries.
            MenuEntry backMenuEntry = new MenuEntry("Back");
            
         
            // Hook up menu event handlers.
            
            backMenuEntry.Selected += PlayGameMenuEntrySelected;
            
          

            // Add entries to the menu.
           
            MenuEntries.Add(backMenuEntry);
            
        }

        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // This page, its backdrop and the menu under them leave, so screens do not pile up.
            foreach (GameScreen screen in ScreenManager.GetScreens())
                screen.ExitScreen();

            // The backdrop is added before the menu so it sits beneath it in the screen list.
            ScreenManager.AddScreen(new BackgroundScreen(), e.PlayerIndex);

            ScreenManager.AddScreen(new MainMenuScreen(), e.PlayerIndex);
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            const string message = "Are you sure you want to exit this Screen";

            MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen(message);

            // Only acceptance is handled; declining the box leaves this page open as it is.
            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox, playerIndex);
        }


        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            foreach (GameScreen screen in ScreenManager.GetScreens())
                screen.ExitScreen();

            // Uses this screen's ControllingPlayer rather than the box's e.PlayerIndex, unlike the
            // Back handler above.
            ScreenManager.AddScreen(new BackgroundScreen(), ControllingPlayer);
            ScreenManager.AddScreen(new MainMenuScreen(), ControllingPlayer);


        }

    }


}
