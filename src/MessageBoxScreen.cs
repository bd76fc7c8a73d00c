/*
 * Keeps a message with key hints added and, while it has the focus, turns a select into Accepted
 * followed by ExitScreen and a cancel into ExitScreen alone; Draw first dims whatever the manager
 * drew beneath, then prints the text centred, both faded by the 0.2-second transition.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ballbuster
{
    /// <summary>
    /// A popup that asks a question over the screens beneath it. Selecting raises Accepted and
    /// closes it; cancelling only closes it.
    /// </summary>
    class MessageBoxScreen : GameScreen
    {
        string message;

        public event EventHandler<PlayerIndexEventArgs> Accepted;

        public MessageBoxScreen(string message)
        {
            this.message = message + "\nEnter or Space = ok\nEsc = cancel";

            // Without this the manager would mark the screens beneath as covered and they would
            // transition off, leaving nothing under the box to dim.
            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Accepted is raised before ExitScreen, so a handler runs while the box is still
                // on the stack; the box then fades out over 0.2 s.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                ExitScreen();
            }
        }

        /// <summary>
        /// Dims the screens beneath, then centres the message.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            // At full alpha 255 this is 255 * 2 / 3 = 170 in integer arithmetic, about two thirds
            // black, and it shrinks with the transition.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            Vector2 textSize = font.MeasureString(message);
            // Halves the space left around the text: on 800x480, a 300x90 message lands at (250,
            // 195).
            Vector2 textPosition = (new Vector2(viewport.Width, viewport.Height) - textSize) / 2;

            spriteBatch.Begin();
            spriteBatch.DrawString(font, message, textPosition, Color.White * (TransitionAlpha / 255f));
            spriteBatch.End();
        }
    }
}
