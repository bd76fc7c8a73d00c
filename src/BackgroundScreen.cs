/*
 * Fills the whole viewport with the "backgroundmenu" texture, dimmed by the screen's transition
 * alpha so it fades in and out over the 2.5 seconds set in the constructor. LoadContent creates a
 * private ContentManager on its first call and UnloadContent unloads it, so the texture is tied to
 * this screen's lifetime.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Ballbuster
{
    class BackgroundScreen : GameScreen
    {
        #region Fields

        ContentManager content;
        Texture2D backgroundTexture;

        #endregion

        #region Initialization

        public BackgroundScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(2.5);
            TransitionOffTime = TimeSpan.FromSeconds(2.5);
            
        }
        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");


            backgroundTexture = content.Load<Texture2D>("backgroundmenu");

        }

        public override void UnloadContent()
        {
            content.Unload();
        }



        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Passes false in place of coveredByOtherScreen, so the base transition logic never
            // treats this backdrop as covered by the menus placed over it.
            base.Update(gameTime, otherScreenHasFocus, false);

        }


        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle viewportRect = new Rectangle(0, 0, viewport.Width, viewport.Height);

            byte fade = TransitionAlpha;

            spriteBatch.Begin();

            // The tint scales the texture's brightness: a fade of 128, for example, draws it at
            // about half brightness, and 0 draws it black.
            spriteBatch.Draw(backgroundTexture, viewportRect,
                             new Color(fade, fade, fade));
            spriteBatch.End();

        }




        #endregion
    }
}
