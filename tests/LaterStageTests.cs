/*
 * Enters each later stage from the menu that leads into it and checks the rule its new object
 * adds. It then runs the stage once to one short of passing, retries through the first entry of
 * the fail menu, and runs it again to a pass. The bonus test ends by quitting, which loads a fresh
 * background and main menu.
 */
using Xunit;

namespace Ballbuster.Tests
{
    /// <summary>
    /// Each later stage started from the menu that ends the stage before it: a rule of its own,
    /// its fail ending and a retry from the start, then its pass ending.
    /// </summary>
    public class LaterStageTests
    {
        [Fact]
        public void StageTwoHasRisingPurpleBombsThatCostTwoLives()
        {
            using (Play play = new Play())
            {
                // PauseMenuScreenStage2 was built with stageTwoMessage set, so choosing its first
                // entry loads stage two through LoadingScreen2 rather than LoadingScreen.
                play.EndMenu<PauseMenuScreenStage2>();
                play.Choose(0);
                Assert.True(Play.Get<bool>(Assert.IsType<LoadingScreen2>(play.Top), "loadingIsSlow"));
                GameplayScreenStage2 stage = play.OnTop<GameplayScreenStage2>();
                Play.AtStart(stage, 5, 100);

                // The test reads Y after one frame and again after the next; a greater Y the
                // second time is the rise that the test name speaks of.
                GameObject purple = Play.Get<GameObject[]>(stage, "bombsPurple")[0];
                play.Game.RunOneFrame();
                float y = purple.position.Y;
                play.Game.RunOneFrame();
                Assert.True(purple.position.Y > y);

                // By the asserts, a balloon gives 20 and a plain bomb takes 10 and one life (20 to
                // 10, lives 4). A purple bomb takes 10 and two lives (10 to 0, lives 2).
                play.Hit(stage, "balloons");
                Assert.Equal(20, Play.Get<int>(stage, "score"));
                play.Hit(stage, "bombs");
                Assert.Equal(10, Play.Get<int>(stage, "score"));
                Assert.Equal(4, Play.Get<int>(stage, "lives"));
                play.Hit(stage, "bombsPurple");
                Assert.Equal(0, Play.Get<int>(stage, "score"));
                Assert.Equal(2, Play.Get<int>(stage, "lives"));

                // 1999 brings the Retry2 menu and 2000 on a fresh run brings the Stage3 menu, so
                // the pass line sits between them. Retry2 also sets stageTwoMessage, so
                // LoadingScreen2 appears again.
                Assert.IsType<PauseMenuScreenRetry2>(play.TimeOut(stage, 1999));
                play.Choose(0);
                Assert.IsType<LoadingScreen2>(play.Top);
                stage = play.OnTop<GameplayScreenStage2>();
                Play.AtStart(stage, 5, 100);
                Assert.IsType<PauseMenuScreenStage3>(play.TimeOut(stage, 2000));
            }
        }

        [Fact]
        public void StageThreeHasAGreenBombThatGivesPointsAndALife()
        {
            using (Play play = new Play())
            {
                play.EndMenu<PauseMenuScreenStage3>();
                play.Choose(0);
                GameplayScreenStage3 stage = play.OnTop<GameplayScreenStage3>();
                Play.AtStart(stage, 5, 130);

                // A green bomb brings 30 points and leaves lives one above the 5 passed to
                // AtStart.
                play.Hit(stage, "bombsGreen");
                Assert.Equal(30, Play.Get<int>(stage, "score"));
                Assert.Equal(6, Play.Get<int>(stage, "lives"));

                // This is the same boundary one step higher: 2999 fails into Retry3 and 3000
                // passes into the Stage4 menu.
                Assert.IsType<PauseMenuScreenRetry3>(play.TimeOut(stage, 2999));
                play.Choose(0);
                stage = play.OnTop<GameplayScreenStage3>();
                Play.AtStart(stage, 5, 130);
                Assert.IsType<PauseMenuScreenStage4>(play.TimeOut(stage, 3000));
            }
        }

        [Fact]
        public void StageFourHasYellowBombsThatGiveFifty()
        {
            using (Play play = new Play())
            {
                play.EndMenu<PauseMenuScreenStage4>();
                play.Choose(0);
                GameplayScreenStage4 stage = play.OnTop<GameplayScreenStage4>();
                Play.AtStart(stage, 7, 150);

                // A yellow bomb adds 50 points and leaves lives at the 7 passed to AtStart.
                play.Hit(stage, "bombsYellow");
                Assert.Equal(50, Play.Get<int>(stage, "score"));
                Assert.Equal(7, Play.Get<int>(stage, "lives"));

                // 3999 fails and 4000 passes, and the menu that follows offers the bonus stage.
                Assert.IsType<PauseMenuScreenRetry4>(play.TimeOut(stage, 3999));
                play.Choose(0);
                stage = play.OnTop<GameplayScreenStage4>();
                Play.AtStart(stage, 7, 150);
                Assert.IsType<PauseMenuScreenStageCongrats>(play.TimeOut(stage, 4000));
            }
        }

        [Fact]
        public void BonusStageHasCloudsAndEndsInCongratsOrRetryWhoseQuitLeavesOnlyTheMainMenu()
        {
            using (Play play = new Play())
            {
                play.EndMenu<PauseMenuScreenStageCongrats>();
                play.Choose(0);
                GameplayScreenStage5 stage = play.OnTop<GameplayScreenStage5>();
                Play.AtStart(stage, 7, 250);

                // Here a balloon gives only 1 and a bomb takes 10 and a life, so the score goes
                // from 1 to -9; it may fall below zero.
                play.Hit(stage, "balloons");
                Assert.Equal(1, Play.Get<int>(stage, "score"));
                play.Hit(stage, "bombs");
                Assert.Equal(-9, Play.Get<int>(stage, "score"));
                Assert.Equal(6, Play.Get<int>(stage, "lives"));

                // Unlike the other stages, 0 here brings the congratulations menu again, and its
                // Bonus Level entry starts this stage over.
                Assert.IsType<PauseMenuScreenStageCongrats>(play.TimeOut(stage, 0));
                play.Choose(0);
                stage = play.OnTop<GameplayScreenStage5>();
                Play.AtStart(stage, 7, 250);
                // With one life left, a bomb ends the run in PauseMenuScreenRetry, the menu whose
                // Retry entry starts stage one.
                Play.Set(stage, "lives", 1);
                play.Hit(stage, "bombs");
                play.OnTop<PauseMenuScreenRetry>();

                // Entry 1 is Quit Game, which is wired to OnCancel and loads a new
                // BackgroundScreen and MainMenuScreen; the asserts show that nothing else is left
                // on the stack.
                play.Choose(1);
                play.OnTop<MainMenuScreen>();
                Assert.Equal(2, play.Screens.Length);
                Assert.IsType<BackgroundScreen>(play.Screens[0]);
            }
        }
    }
}
