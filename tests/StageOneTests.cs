/*
 * Stage one is driven through Play, one fresh game per test: each test goes from the main menu
 * through the loading screen to the stage, then moves the pin, hits objects, runs out the clock or
 * a life, or pauses. The using blocks matter because Play.Dispose resets the sound state, so the
 * next test's game can start sound again.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Ballbuster.Tests
{
    public class StageOneTests
    {
        [Fact]
        public void PlayGameRunsStageOneWithItsMovesHitsAndClock()
        {
            using (Play play = new Play())
            {
                GameplayScreen stage = play.PlayGame();
                GameObject pin = Play.Get<GameObject>(stage, "pin");
                // Stage one should begin with 3 lives and a clock between 70 and 80.
                Play.AtStart(stage, 3, 80);
                float time = Play.Get<float>(stage, "time");

                for (int i = 0; i < 100; i++)
                    play.Press(Keys.W, Keys.D);
                // The extra frame comes before reading the pin, so the stage has run at least once
                // after the presses.
                play.Game.RunOneFrame();
                Assert.Equal(80f, pin.position.X);
                Assert.Equal(80f, pin.position.Y);
                for (int i = 0; i < 150; i++)
                    play.Press(Keys.S, Keys.A);
                play.Game.RunOneFrame();
                Assert.Equal(-140f, pin.position.X);
                Assert.Equal(-80f, pin.position.Y);
                // The clock read at the start must have counted down over the frames run since.
                Assert.True(Play.Get<float>(stage, "time") < time);
                Assert.Same(DepthStencilState.Default, play.Game.GraphicsDevice.DepthStencilState);

                // A balloon scores 10, from 0 to 10, and plays Balloon_Pop.
                play.Hit(stage, "balloons");
                Assert.Equal(10, Play.Get<int>(stage, "score"));
                Assert.Equal(new[] { "Balloon_Pop" }, Play.Cues(stage));

                // A bomb takes 5 points, 10 down to 5, and one life, 3 down to 2; its cue joins
                // the pop still listed as active.
                play.Hit(stage, "bombs");
                Assert.Equal(5, Play.Get<int>(stage, "score"));
                Assert.Equal(2, Play.Get<int>(stage, "lives"));
                Assert.Equal(new[] { "Balloon_Pop", "bomb" }, Play.Cues(stage));
            }
        }

        /// <summary>
        /// The two scores sit either side of the line: 1000 opens the stage 2 menu, 999 the retry
        /// menu.
        /// </summary>
        [Theory]
        [InlineData(1000, typeof(PauseMenuScreenStage2))]
        [InlineData(999, typeof(PauseMenuScreenRetry))]
        public void TimeOutOpensTheMenuForTheScoreOverTheCurtain(int score, System.Type menu)
        {
            using (Play play = new Play())
            {
                GameplayScreen stage = play.PlayGame();
                Assert.IsType(menu, play.TimeOut(stage, score));
            }
        }

        [Fact]
        public void LosingTheLastLifeOpensTheRetryMenuOverTheCurtain()
        {
            using (Play play = new Play())
            {
                GameplayScreen stage = play.PlayGame();
                Play.Set(stage, "lives", 1);
                // The score of 5000 is above the 1000 that passes the clock test, so the retry
                // menu here can only come from the lost life.
                Play.Set(stage, "score", 5000);
                play.Hit(stage, "bombs");
                play.OnTop<PauseMenuScreenRetry>();
                Assert.IsType<BackgroundScreentrans>(play.Screens[play.Screens.Length - 2]);
            }
        }

        [Fact]
        public void EscPausesResumeReturnsAndQuitGoesBackToTheMainMenu()
        {
            using (Play play = new Play())
            {
                GameplayScreen stage = play.PlayGame();
                play.Press(Keys.Escape);
                play.OnTop<PauseMenuScreen>();
                float time = Play.Get<float>(stage, "time");
                // While paused the clock must not move; after Resume it runs again.
                play.Game.RunOneFrame();
                Assert.Equal(time, Play.Get<float>(stage, "time"));

                play.Choose(0);
                play.OnTop<GameplayScreen>();
                play.Game.RunOneFrame();
                Assert.True(Play.Get<float>(stage, "time") < time);

                play.Press(Keys.Escape);
                play.OnTop<PauseMenuScreen>();
                // Entry 1 asks for confirmation first; Enter accepts, leaving only the background
                // and the main menu.
                play.Choose(1);
                play.OnTop<MessageBoxScreen>();
                play.Press(Keys.Enter);
                play.OnTop<MainMenuScreen>();
                Assert.IsType<BackgroundScreen>(play.Screens[0]);
                Assert.Equal(2, play.Screens.Length);
            }
        }
    }
}
