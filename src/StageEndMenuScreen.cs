using System;
using Microsoft.Xna.Framework;

namespace Ballbuster
{
    /// <summary>
    /// The menu a stage adds over the curtain when it ends. Its first entry starts a stage
    /// through a loading screen; Quit Game, like cancelling, goes back to the main menu the way
    /// the pause menu's quit does.
    /// </summary>
    abstract class StageEndMenuScreen : MenuScreen
    {
        Func<GameScreen> stage;
        bool stageTwoMessage;

        /// <summary>
        /// stage makes the stage when the entry is selected; stageTwoMessage loads it through
        /// LoadingScreen2, whose message names stage 2's target.
        /// </summary>
        protected StageEndMenuScreen(string title, string entryText, Func<GameScreen> stage,
                                     bool stageTwoMessage = false)
            : base(title)
        {
            this.stage = stage;
            this.stageTwoMessage = stageTwoMessage;

            MenuEntry stageMenuEntry = new MenuEntry(entryText);
            MenuEntry quitGameMenuEntry = new MenuEntry("Quit Game");

            stageMenuEntry.Selected += StageMenuEntrySelected;
            quitGameMenuEntry.Selected += OnCancel;

            MenuEntries.Add(stageMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);
        }

        void StageMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (stageTwoMessage)
                LoadingScreen2.Load(ScreenManager, true, e.PlayerIndex, stage());
            else
                LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, stage());
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            LoadingScreen.Load(ScreenManager, false, null,
                               new BackgroundScreen(), new MainMenuScreen());
        }
    }

    class PauseMenuScreenStage2 : StageEndMenuScreen
    {
        public PauseMenuScreenStage2()
            : base("Level 1 complete", "Next Level", () => new GameplayScreenStage2(), true) { }
    }

    class PauseMenuScreenStage3 : StageEndMenuScreen
    {
        public PauseMenuScreenStage3()
            : base("Level 2 complete", "Next Level", () => new GameplayScreenStage3()) { }
    }

    class PauseMenuScreenStage4 : StageEndMenuScreen
    {
        public PauseMenuScreenStage4()
            : base("Level 3 complete", "Next Level", () => new GameplayScreenStage4()) { }
    }

    class PauseMenuScreenStageCongrats : StageEndMenuScreen
    {
        public PauseMenuScreenStageCongrats()
            : base("Congratulations!", "Bonus Level", () => new GameplayScreenStage5()) { }
    }

    class PauseMenuScreenRetry : StageEndMenuScreen
    {
        public PauseMenuScreenRetry()
            : base("Level 1 failed", "Retry", () => new GameplayScreen()) { }
    }

    class PauseMenuScreenRetry2 : StageEndMenuScreen
    {
        public PauseMenuScreenRetry2()
            : base("Level 2 failed", "Retry", () => new GameplayScreenStage2(), true) { }
    }

    class PauseMenuScreenRetry3 : StageEndMenuScreen
    {
        public PauseMenuScreenRetry3()
            : base("Level 3 failed", "Retry", () => new GameplayScreenStage3()) { }
    }

    class PauseMenuScreenRetry4 : StageEndMenuScreen
    {
        public PauseMenuScreenRetry4()
            : base("Level 4 failed", "Retry", () => new GameplayScreenStage4()) { }
    }
}
