/*
 * Main menu with Play Game, How To Play, Controls and Exit entries, each wired to a handler that
 * adds screens to the ScreenManager. Play Game goes through LoadingScreen.Load with a new
 * GameplayScreen. The two info entries stack their own backdrop and page on top of this menu
 * without removing it, and Exit is hooked to OnCancel, which asks for confirmation before the game
 * closes.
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
    class MainMenuScreen : MenuScreen
    {
        public MainMenuScreen() : base("")
        {
            // Create our menu entries.
           
            MenuEntry playGameMenuEntry = new MenuEntry("Play Game");
            MenuEntry optionsMenuEntry = new MenuEntry("How To Play");
            MenuEntry controlsMenuEntry = new MenuEntry("Controls");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");

            // Hook up menu event handlers.
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            optionsMenuEntry.Selected += OptionsMenuEntrySelected;
            controlsMenuEntry.Selected += ControlsMenuEntrySelected;
            exitMenuEntry.Selected += OnCancel;

            // Add entries to the menu.
            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(optionsMenuEntry);
            MenuEntries.Add(controlsMenuEntry);
            MenuEntries.Add(exitMenuEntry);
        }

        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The GameplayScreen is built here, so its constructor, which opens the XACT audio
            // files, runs as soon as this entry is chosen.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                               new GameplayScreen());
     
        }

        void OptionsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Added before the page so it lies beneath it in the screen list.
            ScreenManager.AddScreen(new HowtoplayBackgroundScreen(), e.PlayerIndex);
            ScreenManager.AddScreen(new Howtoplay(), e.PlayerIndex);
        }

        void ControlsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new ControlBackgroundScreen(), e.PlayerIndex);
            ScreenManager.AddScreen(new ControlScreen(), e.PlayerIndex);
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            const string message = "Are you sure you want to exit this game?";

            MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen(message);

            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox, playerIndex);
        }


        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
                // Ends the whole game at once, without exiting the open screens first.
                ScreenManager.Game.Exit();
        }

    }


}
