#region File Description
//-----------------------------------------------------------------------------
// GameplayScreen.cs
//
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Threading;
#endregion

namespace Ballbuster
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    class GameplayScreen : GameScreen
    {
        #region Fields

        // All about the new object  
        GameObject pin = new GameObject();
        GameObject[] balloons;

        const int numEnemys = 10;

        GameObject[] bombs;

        // Audio related attributes  
        ContentManager Content;
        AudioEngine engine;
        SoundBank soundBank;
        WaveBank waveBank;
        Matrix positionMatrix;
        // Other  
        int score;
        int lives = 3;
        int stage = 1;
        float time = 80;
       
        public void UpdatePositionMatrix()
        {
            positionMatrix = Matrix.CreateTranslation(position.X, position.Y, position.Z);
        }

        // Textures and structures  
        Texture2D back;
        SpriteFont font;
        Vector2 scoreDrawPoint = new Vector2(660, 50);
        Vector2 liveDrawPoint = new Vector2(660, 100);
        Vector2 stageDrawPoint = new Vector2(660, 150);
        Vector2 timeDrawPoint = new Vector2(660, 200);
        // Other random attributes  
        Random r = new Random();

        // Screen attributes  
        Matrix viewMatrix;
        Matrix projectionMatrix;
        int numBombs = 5;

        KeyboardState oldKeyState;
        Vector3 position = new Vector3(0, 0, 0);
        void UpdateCamera()
        {
            // Where the camera lies...  
            Vector3 cameraPosition = new Vector3(0, 50, 220);

            // ...Wher it's pointing at...  
            Vector3 cameraLookAt = new Vector3(0, 0, 0);

            // ...And which direction is "up"  
            Vector3 cameraUpVector = new Vector3(0, 1, 0);

            // Build the view matrix  
            viewMatrix = Matrix.CreateLookAt(cameraPosition, cameraLookAt, cameraUpVector);

            // Calculate the aspect ratio and set the projection matrix  
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            float aspectRatio = viewport.Width / (float)viewport.Height;
            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, aspectRatio, 0.1f, 5000000000.0f);

        }

        // Spawn bounds and speeds for falling objects  

        Vector3 swordsmanMinPosition = new Vector3(-120, 100, 0);
        Vector3 swordsmanMaxPosition = new Vector3(60, 100, 0);
        float swordsmanMinVelocity = 0.1f;
        float swordsmanMaxVelocity = 0.7f;
       




        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public GameplayScreen()
        {
            // Audio is built from the XACT project files at fixed paths rather than through the
            // ContentManager, so UnloadContent disposes it itself.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            engine = new AudioEngine(@"Content/Audio/songs.xgs");
            waveBank = new WaveBank(engine, @"Content/Audio/Wave Bank.xwb");
            soundBank = new SoundBank(engine, @"Content/Audio/Sound Bank.xsb");
        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            oldKeyState = Keyboard.GetState();

            font = Content.Load<SpriteFont>("font");
            back = Content.Load<Texture2D>("background");
            
            font = Content.Load<SpriteFont>("font");
            pin.model = Content.Load<Model>("pin");
            pin.position.X = 0;
            pin.position.Y = 0;
            pin.position.Z = 0;
            // This is a pitch of 5 radians, because Draw passes rotation.Y as the pitch argument.
            pin.rotation.Y = 5;
            // ...and the balloons  
            balloons = new GameObject[numEnemys];
            for (int i = 0; i < numEnemys; i++)
            {
                balloons[i] = new GameObject();
                // ContentManager caches by asset name, so all balloons share one Model and its
                // effects. That is why DrawGameObject sets every effect's matrices right before
                // each mesh.Draw.
                balloons[i].model = Content.Load<Model>("baloon");
                balloons[i].scale = 0.50f;
                balloons[i].rotation = new Vector3(-0f, 0, 0);
            }
            // ...and bombs  
            bombs = new GameObject[numBombs];
            for (int i = 0; i < numBombs; i++)
            {
                bombs[i] = new GameObject();
                bombs[i].model = Content.Load<Model>("bomb");
                bombs[i].scale = 0.50f;
                bombs[i].rotation = new Vector3(-0f, 0, 0);
            }
            // The clock is reset after loading so the time spent in LoadContent is not counted
            // against the first frame's ElapsedGameTime.
            Thread.Sleep(5000);

            ScreenManager.Game.ResetElapsedTime();
        }

        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            Content.Unload();
            soundBank.Dispose();
            waveBank.Dispose();
            engine.Dispose();
        }


        #endregion

        #region Update and Draw


        /// <summary>
        /// Updates the state of the game. This method checks the GameScreen.IsActive
        /// property, so the game will stop updating when the pause menu is active,
        /// or if you tab away to a different application.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if (IsActive)
            {
                // Count down the remaining time  

                if (time <= 80)
                {
                    time -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                // Keep the pin within bounds  

                if (pin.position.X <= -140)
                {
                    pin.position.X = -140;
                }

                if (pin.position.X >= 80)
                {
                    pin.position.X = 80;
                }

                if (pin.position.Y <= -80)
                {
                    pin.position.Y = -80;
                }

                if (pin.position.Y >= 80)
                {
                    pin.position.Y = 80;
                }

                // The round ends at zero time. 1000 points, which is 100 balloons at 10 each with
                // no bomb hits, opens the next stage. Any lower score leads to the retry screen.
                if (time <= 0)
                {
                    if (score >= 1000)
                    {
                        ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                        ScreenManager.AddScreen(new PauseMenuScreenStage2(), ControllingPlayer);
                    }
                    else
                    {
                        ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                        ScreenManager.AddScreen(new PauseMenuScreenRetry(), ControllingPlayer);
                    }
                }

                // Running out of lives leads to the retry screen even while time remains.
                else if (lives <= 0)
                {
                    ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                    ScreenManager.AddScreen(new PauseMenuScreenRetry(), ControllingPlayer);
                }
                // Update the bombs  
                UpdateBombs();
                // Update the balloons  
                UpdateBalloons();
                UpdatePositionMatrix();
            }


        }





        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            // Look up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer.Value;

            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];


            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad. This requires us to keep track of
            // whether a gamepad was ever plugged in, because we don't want to pause
            // on PC if they are playing with a keyboard and have no gamepad at all!
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];

            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
                return;
            }
            else
            {
                // Otherwise move the pin based on input  
                if (keyboardState.IsKeyDown(Keys.W) || gamePadState.IsButtonDown(Buttons.DPadUp))
                {
                    pin.position.Y += 2;
                }

                if (keyboardState.IsKeyDown(Keys.S) || gamePadState.IsButtonDown(Buttons.DPadDown))
                {
                    pin.position.Y -= 2;
                }

                if (keyboardState.IsKeyDown(Keys.A) || gamePadState.IsButtonDown(Buttons.DPadLeft))
                {
                    pin.position.X -= 2;
                }

                if (keyboardState.IsKeyDown(Keys.D) || gamePadState.IsButtonDown(Buttons.DPadRight))
                {
                    pin.position.X += 2;
                }

                // Hits are only checked while Space or pad A is held. A held button checks on
                // every input pass.
                if (keyboardState.IsKeyDown(Keys.Space) || gamePadState.IsButtonDown(Buttons.A))
                {
                    collision(pin);
                    collisionBomb(pin);
                }
            }
            // Update the camera  
            UpdateCamera();
        }

        void UpdateBalloons()
        {
            foreach (GameObject balloon in balloons)
            {
                if (balloon.alive == true)
                {
                    balloon.position -= balloon.velocity;
                    // If we are off the bottom of the screen, reset  
                    if (balloon.position.Y < -150)
                    {
                        // A dead balloon respawns on the next update, so all ten are always in
                        // play except for one frame each.
                        balloon.alive = false;
                    }
                }
                else
                {
                    // Randomly reset the balloon within the bounds of the world  
                    balloon.alive = true;
                    // Min and max Y are both 100, so spawns always start at Y 100, with X between
                    // -120 and 60 and Z at 0.
                    balloon.position = new Vector3(
                    MathHelper.Lerp(swordsmanMinPosition.X, swordsmanMaxPosition.X,
                    (float)r.NextDouble()),
                    MathHelper.Lerp(swordsmanMinPosition.Y, swordsmanMaxPosition.Y,
                    (float)r.NextDouble()),
                    MathHelper.Lerp(swordsmanMinPosition.Z, swordsmanMaxPosition.Z,
                    (float)r.NextDouble())
                    );
                    // Randomly choose a velocity  
                    balloon.velocity = new Vector3(0,
                    MathHelper.Lerp(swordsmanMinVelocity, swordsmanMaxVelocity,
                    (float)r.NextDouble()), 0);
                }
            }


        }

        /// <summary>
        /// Bombs reuse the balloon spawn bounds and speeds. They also spin by 0.01 radians of yaw
        /// on each update.
        /// </summary>
        void UpdateBombs()
        {
            foreach (GameObject bomb in bombs)
            {
                if (bomb.alive == true)
                {
                    bomb.position -= bomb.velocity;
                    bomb.rotation.Y -= 0.01f;
                    // If we are off the bottom of the screen, reset  
                    if (bomb.position.Y < -150)
                    {
                        bomb.alive = false;
                    }
                }
                else
                {
                    // Randomly reset the bomb within the bounds of the world  
                    bomb.alive = true;
                    bomb.position = new Vector3(
                    MathHelper.Lerp(swordsmanMinPosition.X, swordsmanMaxPosition.X,
                    (float)r.NextDouble()),
                    MathHelper.Lerp(swordsmanMinPosition.Y, swordsmanMaxPosition.Y,
                    (float)r.NextDouble()),
                    MathHelper.Lerp(swordsmanMinPosition.Z, swordsmanMaxPosition.Z,
                    (float)r.NextDouble())
                    );
                    // Bombs start with a random yaw between 5 and 10 radians. The X and Z terms
                    // always come out as 0.
                    bomb.rotation = new Vector3(
                    MathHelper.Lerp(0, 0,
                    (float)r.NextDouble()),
                    MathHelper.Lerp(5, 10,
                    (float)r.NextDouble()),
                    MathHelper.Lerp(0, 0,
                    (float)r.NextDouble())
                    );
                    // Randomly choose a velocity  
                    bomb.velocity = new Vector3(0,
                    MathHelper.Lerp(swordsmanMinVelocity, swordsmanMaxVelocity,
                    (float)r.NextDouble()), 0);
                }
            }

        }

        private void collision(GameObject pin)
        {
            // Only the first mesh's bound is used. The pin's radius is taken directly from its
            // scale, while the target's mesh radius is multiplied by its scale.
            BoundingSphere bsShip = pin.model.Meshes[0].BoundingSphere;
            bsShip.Center = pin.position;
            bsShip.Radius = pin.scale;

            foreach (GameObject balloon in balloons)
            {
                if (balloon.alive == true)
                {
                    BoundingSphere bsMine = balloon.model.Meshes[0].BoundingSphere;
                    bsMine.Center = balloon.position;
                    bsMine.Radius *= balloon.scale;
                    if (bsShip.Intersects(bsMine))
                    {
                        // Each balloon is worth numEnemys points, so changing the balloon count
                        // also changes the reward.
                        score += numEnemys;
                        balloon.alive = false;
                        Cue cue;
                        cue = soundBank.GetCue("Balloon_Pop");
                        cue.Play();
                    }
                }



            }

        }
        private void collisionBomb(GameObject pin)
        {
            BoundingSphere bsShip = pin.model.Meshes[0].BoundingSphere;
            bsShip.Center = pin.position;
            bsShip.Radius = pin.scale;

            foreach (GameObject bomb in bombs)
            {

                if (bomb.alive == true)
                {
                    BoundingSphere bsMine = bomb.model.Meshes[0].BoundingSphere;
                    bsMine.Center = bomb.position;
                    bsMine.Radius *= bomb.scale;
                    if (bsShip.Intersects(bsMine))
                    {
                        // A bomb costs 5 points and one life. The score can go negative.
                        score -= 5;
                        lives--;
                        bomb.alive = false;
                        Cue cue;
                        cue = soundBank.GetCue("bomb");
                        cue.Play();

                    }
                }



            }
        }

        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            ScreenManager.GraphicsDevice.Clear(Color.Black);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Rectangle viewportRect = new Rectangle(0, 0, ScreenManager.GraphicsDevice.Viewport.Width, ScreenManager.GraphicsDevice.Viewport.Height);

            spriteBatch.Begin();
            // The background is drawn before the models so they render on top of it.
            spriteBatch.Draw(back, viewportRect, Color.White);
            spriteBatch.End();
            // SpriteBatch turns the depth test off; the models need it back on.
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            // Draw the balloons  
            foreach (GameObject balloon in balloons)
            {
                if (balloon.alive == true)
                {
                    DrawGameObject(balloon);
                }
            }
            // Draw the bombs  
            foreach (GameObject bomb in bombs)
            {
                if (bomb.alive == true)
                {
                    DrawGameObject(bomb);
                }
            }


            spriteBatch.Begin();
            // Only the Y values of the draw points are used. Every HUD line sits 200 pixels from
            // the right edge, with each value 25 pixels below its label.
            spriteBatch.DrawString(font, "Scores", new Vector2(viewportRect.Right - 200, scoreDrawPoint.Y), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            spriteBatch.DrawString(font, score.ToString(), new Vector2(viewportRect.Right - 200, scoreDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            spriteBatch.DrawString(font, "Lifes ", new Vector2(viewportRect.Right - 200, liveDrawPoint.Y), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            spriteBatch.DrawString(font, lives.ToString(), new Vector2(viewportRect.Right - 200, liveDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            spriteBatch.DrawString(font, "Level", new Vector2(viewportRect.Right - 200, stageDrawPoint.Y), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            spriteBatch.DrawString(font, stage.ToString(), new Vector2(viewportRect.Right - 200, stageDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            spriteBatch.DrawString(font, "Time", new Vector2(viewportRect.Right - 200, timeDrawPoint.Y), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            spriteBatch.DrawString(font, time.ToString(), new Vector2(viewportRect.Right - 200, timeDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();


            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            // Draw the model. A model can have multiple meshes, so loop.  
            foreach (ModelMesh mesh in pin.model.Meshes)
            {
                // This is where the mesh orientation is set, as well as our camera and projection.  
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Projection = projectionMatrix;
                    effect.View = viewMatrix;

                    // XNA matrices apply left to right. The model is first turned half a circle
                    // about Y, then rotated with rotation.X as yaw and rotation.Y as pitch, then
                    // moved into place.
                    effect.World =
                       Matrix.CreateRotationY(MathHelper.Pi) *
                       Matrix.CreateFromYawPitchRoll(pin.rotation.X,
                       pin.rotation.Y, pin.rotation.Z) *
                       Matrix.CreateTranslation(pin.position);
                    effect.EnableDefaultLighting();
                    // Tint the pin yellow.  
                    effect.DiffuseColor = Color.Yellow.ToVector3();
                }
                // Draw the mesh, using the effects set above.  
                mesh.Draw();
            }
        }
        /// <summary>
        /// Objects use rotation.Y as yaw here, unlike the pin in Draw. Transforms apply in the
        /// order rotate, then scale, then translate.
        /// </summary>
        void DrawGameObject(GameObject gameobject)
        {
            foreach (ModelMesh mesh in gameobject.model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.PreferPerPixelLighting = true;
                    // Set the world matrix as the root transform of the model.  
                    effect.World =
                    Matrix.CreateFromYawPitchRoll(
                    gameobject.rotation.Y, gameobject.rotation.X, gameobject.rotation.Z) *
                    Matrix.CreateScale(gameobject.scale) *
                    Matrix.CreateTranslation(gameobject.position);
                    effect.View = viewMatrix;
                    effect.Projection = projectionMatrix;
                }
                // Draw the mesh, using the effects set above.  
                mesh.Draw();
            }
        }



        #endregion
    }
}
