/*
 * Starts the game and drives its menus with key presses. It covers the opening stack, the exit
 * question with both answers, and the two pages reached from the main menu and left again by Back
 * or a confirmed Esc. The Until loops are needed wherever a screen exits, since GameScreen removes
 * an exiting screen only once its transition off has finished.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Ballbuster.Tests
{
    public class MenuTests
    {
        [Fact]
        public void StartsOnTheMainMenuOverItsBackground()
        {
            using (Play play = new Play())
            {
                play.OnTop<MainMenuScreen>();

                Assert.Equal(800, play.Game.GraphicsDevice.Viewport.Width);
                Assert.Equal(480, play.Game.GraphicsDevice.Viewport.Height);
                Assert.Equal(2, play.Screens.Length);
                Assert.Equal("backgroundmenu",
                             Play.Get<Texture2D>(play.Screens[0], "backgroundTexture").Name);
            }
        }

        [Fact]
        public void ExitAsksThenAcceptingEndsTheGameAndCancellingKeepsIt()
        {
            using (Play play = new Play())
            {
                play.OnTop<MainMenuScreen>();
                // Up from entry 0 wraps to the last entry, because MenuScreen turns -1 into Count
                // - 1, and that entry opens the exit question.
                play.Press(Keys.Up);
                play.Press(Keys.Enter);
                MessageBoxScreen box = play.OnTop<MessageBoxScreen>();
                Assert.StartsWith("Are you sure you want to exit this game?",
                                  Play.Get<string>(box, "message"));

                // Esc counts as cancel, so the box only exits and Accepted is never raised.
                play.Press(Keys.Escape);
                play.OnTop<MainMenuScreen>();
                Assert.False(Play.Get<bool>(play.Game, "_shouldExit"));

                // Esc on the main menu opens the same question.
                play.Press(Keys.Escape);
                play.OnTop<MessageBoxScreen>();
                play.Press(Keys.Enter);
                Assert.True(Play.Get<bool>(play.Game, "_shouldExit"));
            }
        }

        [Theory]
        [InlineData(1, typeof(Howtoplay), "howtoplay")]
        [InlineData(2, typeof(ControlScreen), "controls")]
        public void PageOpensOverItsBackgroundAndBackOrConfirmedEscReturns(int entry, Type page,
                                                                          string texture)
        {
            using (Play play = new Play())
            {
                play.OnTop<MainMenuScreen>();
                // ControlBackgroundScreen's constructor sets textureName to "controls", which is
                // the texture expected in the ControlScreen case.
                play.Choose(entry);
                play.Until(() => play.Top.GetType() == page);
                // The page's own backdrop sits just beneath the page.
                GameScreen background = play.Screens[play.Screens.Length - 2];
                Assert.Equal(texture, Play.Get<Texture2D>(background, "backgroundTexture").Name);

                // Enter selects the page's Back entry.
                play.Press(Keys.Enter);
                play.OnTop<MainMenuScreen>();
                play.Until(() => play.Screens.Length == 2);
                Assert.IsType<BackgroundScreen>(play.Screens[0]);

                play.Choose(entry);
                // Waiting for IsActive means the page is on and no screen above it holds the
                // focus, so the Escape reaches the page.
                play.Until(() => play.Top.GetType() == page && play.Top.IsActive);
                play.Press(Keys.Escape);
                play.OnTop<MessageBoxScreen>();
                play.Press(Keys.Enter);
                play.OnTop<MainMenuScreen>();
                play.Until(() => play.Screens.Length == 2);
            }
        }
    }
}
