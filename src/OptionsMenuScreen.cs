using Microsoft.Xna.Framework;



namespace Ballbuster
{
    /// <summary>
    /// Options menu with a Controls entry, a How to play entry and Back. Each of the first two
    /// opens a background screen and then its content screen for the same player.
    /// </summary>
    class OptionsMenuScreen : MenuScreen
    {
       
        #region Initialization

        private MenuEntry ungulateMenuEntry;
        private MenuEntry frobnicateMenuEntry;

        /// <summary>
        /// Constructor.
        /// </summary>
        public OptionsMenuScreen()
            : base("")
        {
            // Create our menu entries.
            ungulateMenuEntry = new MenuEntry(string.Empty);
            frobnicateMenuEntry = new MenuEntry(string.Empty);

            // The entries are created with empty text and get their labels here, so this call must
            // come after they are constructed.
            SetMenuEntryText();

            MenuEntry back = new MenuEntry("Back");

            // Hook up menu event handlers.
            ungulateMenuEntry.Selected += UngulateMenuEntrySelected;
            frobnicateMenuEntry.Selected += FrobnicateMenuEntrySelected;
            // Back uses the base cancel handler, so it acts the same as the cancel input.
            back.Selected += OnCancel;

            // Add entries to the menu.
            MenuEntries.Add(ungulateMenuEntry);
            MenuEntries.Add(frobnicateMenuEntry);
            MenuEntries.Add(back);
        }

        #endregion

        #region Handle Input


        /// <summary>
        /// Fills in the latest values for the options screen menu text.
        /// </summary>
        void SetMenuEntryText()
        {
            ungulateMenuEntry.Text = "Controls";
            frobnicateMenuEntry.Text ="How to play";
            
        }


        /// <summary>
        /// Event handler for when the Ungulate menu entry is selected.
        /// </summary>
        void UngulateMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The background screen is added first and the controls screen after it. Keep this
            // order; the same applies to How to play.
            ScreenManager.AddScreen(new ControlBackgroundScreen(), ControllingPlayer);
            ScreenManager.AddScreen(new ControlScreen(), ControllingPlayer);

            SetMenuEntryText();
        }


        /// <summary>
        /// Event handler for when the Frobnicate menu entry is selected.
        /// </summary>
        void FrobnicateMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new HowtoplayBackgroundScreen(), ControllingPlayer);
            ScreenManager.AddScreen(new Howtoplay(), ControllingPlayer);

            SetMenuEntryText();
        }

        #endregion
    }
}
