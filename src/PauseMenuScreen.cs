using Microsoft.Xna.Framework;

namespace Ballbuster
{
    /// <summary>
    /// The pause menu comes up over the top of the game.
    /// </summary>
    class PauseMenuScreen : MenuScreen
    {
        #region Initialization
        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public PauseMenuScreen()
            : base("The game is paused")
        {
            // A popup, so the game stays visible beneath it.
            IsPopup = true;
            // Create our menu entries.
            MenuEntry resumeGameMenuEntry = new MenuEntry("Resume Game");
            MenuEntry quitGameMenuEntry = new MenuEntry("Quit Game");


            // Hook up menu event handlers.
            resumeGameMenuEntry.Selected += OnCancel;

            // Quitting asks for confirmation first and goes back to the main menu, not to the
            // level.
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;



            // Add entries to the menu.
            MenuEntries.Add(resumeGameMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);


        }


        #endregion

        #region Handle Input
        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            const string message = "Are you sure you want to quit this game?";
            MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen(message);
            confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;
            ScreenManager.AddScreen(confirmQuitMessageBox, ControllingPlayer);
        }
        /// <summary>
        /// Event handler for when the user confirms they want to quit the game.
        /// </summary>
        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // The level's screens give way to the background and the main menu.
            LoadingScreen.Load(ScreenManager, false, null,
                               new BackgroundScreen(), new MainMenuScreen());
        }


        #endregion
        public override void Draw(GameTime gameTime)
        {
            // At full alpha 255 this gives 170, so the game behind is dimmed by two thirds.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);
            base.Draw(gameTime);
        }
    }
}
