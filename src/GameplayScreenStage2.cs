/*
 * Runs the second stage of a 3D game: a yellow pin, moved by keyboard or gamepad, pops falling
 * balloons for points while avoiding falling bombs and rising purple bombs, over a 100-second
 * countdown. HandleInput moves the pin, tests hits while Space or A is held, and refreshes the
 * camera. Update counts down the time, picks the end screens, clamps the pin, and moves or
 * respawns every object. Draw reads the same shared fields (score, lives, time, object pools,
 * camera matrices) to render the background, the live objects, the HUD and the pin. LoadContent
 * must run before Update or Draw, because it fills the pools and models; UnloadContent releases
 * that content and the audio objects built in the constructor.
 */
using System;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Ballbuster
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    class GameplayScreenStage2 : GameScreen
    {
        #region Fields

        /// <summary>
        /// Screen-local content manager, created on demand in LoadContent so that UnloadContent can
        /// release this stage's models and textures without touching the game's shared manager.
        /// </summary>
        ContentManager Content;
        /// <summary>
        /// The audio engine and its wave and sound banks are built in the constructor and disposed
        /// together in UnloadContent; each hit looks up a cue by name in the sound bank.
        /// </summary>
        AudioEngine engine;
        SoundBank soundBank;
        WaveBank waveBank;
        Texture2D back;
        /// <summary>
        /// Starts at 0. Each popped balloon adds numEnemys (20) and each bomb hit takes away 10, so
        /// the score can go negative. Update compares it with 2000 when time runs out.
        /// </summary>
        int score;
        private SpriteFont font;
        private Matrix viewMatrix;
        private Matrix projectionMatrix;
        private KeyboardState oldKeyState;
        /// <summary>
        /// Fixed-size pools of 20 balloons, 10 bombs and 10 purple bombs. Objects are never added
        /// or removed; they are only flagged dead and then respawned by the Update methods.
        /// </summary>
        private GameObject[] balloons;
        private GameObject[] bombs;
        private GameObject[] bombsPurple;
        /// <summary>
        /// Serves both as the balloon pool size and as the points for each popped balloon.
        /// </summary>
        const int numEnemys = 20;
        GameObject pin = new GameObject();
        /// <summary>
        /// A bomb costs 1 life and a purple bomb costs 2; at 0 or below the retry menu opens while
        /// time remains.
        /// </summary>
        int lives = 5;
        /// <summary>
        /// Read only by the HUD.
        /// </summary>
        int stage = 2;
        /// <summary>
        /// Seconds left, counted down in Update by the elapsed game time.
        /// </summary>
        float time = 100;
        /// <summary>
        /// Draw uses only the Y of these points; the X of each HUD line comes from the viewport's
        /// right edge.
        /// </summary>
        Vector2 scoreDrawPoint = new Vector2(660, 50);
        Vector2 liveDrawPoint = new Vector2(660, 100);
        Vector2 stageDrawPoint = new Vector2(660, 150);
        Vector2 timeDrawPoint = new Vector2(660, 200);
        /// <summary>
        /// A single generator shared by all three respawn methods.
        /// </summary>
        Random r = new Random();
        Matrix positionMatrix;
        int numBombs = 10;
        int numBombsPurple = 10;

        /// <summary>
        /// Source of positionMatrix; nothing in this class moves it from the origin.
        /// </summary>
        Vector3 position = new Vector3(0, 0, 0);
        /// <summary>
        /// Spawn band for balloons and bombs: X anywhere from -120 to 60, at Y 100 above the play
        /// area, from where they fall.
        /// </summary>
        Vector3 swordsmanMinPosition = new Vector3(-120, 100, 0);
        Vector3 swordsmanMaxPosition = new Vector3(60, 100, 0);
        /// <summary>
        /// Spawn band for purple bombs: the same X range at Y -100, from where they rise.
        /// </summary>
        Vector3 swordsmanMinPositionleft = new Vector3(-120, -100, 0);
        Vector3 swordsmanMaxPositionleft = new Vector3(60, -100, 0);
        /// <summary>
        /// Per-update speed range. Lerp works with its ends in either order, so speeds fall between
        /// 0.17 and 0.6 units per update.
        /// </summary>
        float swordsmanMinVelocity = 0.6f;
        float swordsmanMaxVelocity = 0.17f;

        #endregion
        /// <summary>
        /// Rebuilds positionMatrix from position once per active Update.
        /// </summary>
        public void UpdatePositionMatrix()
        {
            positionMatrix = Matrix.CreateTranslation(position.X, position.Y, position.Z);
        }

        #region Initialization

        /// <summary>
        /// Sets the view and projection matrices that Draw and DrawGameObject give to every effect;
        /// HandleInput calls it on each pass that does not pause.
        /// </summary>
        private void UpdateCamera()
        {
            // Create the cameras position and available directions
            Vector3 cameraPosition = new Vector3(0.0f, 50.0f, 220.0f);
            Vector3 cameraUpVector = new Vector3(0, 1, 0);

            // Here we create our View Matrix based on Position, Target, and Y (up) vectors.
            viewMatrix = Matrix.CreateLookAt(cameraPosition, new Vector3(0, 0, 0), cameraUpVector);

            // Create our Projection Matrix based on our 3d volume. (Again, calculations are done to generate values)
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            // Casting one side to float avoids integer division; for example, 800x480 gives about
            // 1.667 rather than 1.
            float aspectRatio = viewport.Width / (float)viewport.Height;
            // Uses a 45-degree vertical field of view and a clip range from 0.1 units out to a
            // very large distance.
            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, aspectRatio, .1f, 5000000000.0f);
        }

        /// <summary>
        /// Builds the audio objects at construction, before LoadContent runs; UnloadContent
        /// disposes all three.
        /// </summary>
        public GameplayScreenStage2()
        {
            // Fades in over 1.5 seconds and out over 0.5 seconds.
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
            // Created only once, so a repeated LoadContent call reuses the same manager.
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            oldKeyState = Keyboard.GetState();
            font = Content.Load<SpriteFont>("font");
            back = Content.Load<Texture2D>("background");
            font = Content.Load<SpriteFont>("font");

           

            // Load the player resources
            pin.model = Content.Load<Model>("pin");
            pin.position.X = 0;
            pin.position.Y = 0;
            pin.position.Z = 0;
            // The pin starts at the origin. Draw passes rotation.Y as the pitch argument, so the
            // pin is drawn tilted by 5 radians.
            pin.rotation.Y = 5;

            // Load the enemy resources
            balloons = new GameObject[numEnemys];
            // Every pool entry loads its model through the same content manager, which returns the
            // cached asset after the first load, and each is drawn at half size.
            for (int k = 0; k < numEnemys; k++)
            {
                balloons[k] = new GameObject();
                balloons[k].model = Content.Load<Model>("baloon");
                balloons[k].scale = 0.5f;
                balloons[k].rotation = new Vector3(-0f, 0, 0);
            }
            bombs = new GameObject[numBombs];
            for (int k = 0; k < numBombs; k++)
            {
                bombs[k] = new GameObject();
                bombs[k].model = Content.Load<Model>("bomb");
                bombs[k].scale = 0.5f;
                bombs[k].rotation = new Vector3(-0f, 0, 0);
            }
            bombsPurple = new GameObject[numBombsPurple];
            for (int k = 0; k < numBombsPurple; k++)
            {
                bombsPurple[k] = new GameObject();
                bombsPurple[k].model = Content.Load<Model>("bombpurple");
                bombsPurple[k].scale = 0.5f;
                bombsPurple[k].rotation = new Vector3(-0f, 0, 0);
                
            }
            // Blocks the thread for five seconds. ResetElapsedTime then tells the game not to
            // treat that pause as lag to catch up on, so the countdown and motion resume from a
            // normal frame.
            Thread.Sleep(5000);
            ScreenManager.Game.ResetElapsedTime();

        }


        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            // Releases every asset loaded by this screen's manager, then disposes the sound bank,
            // wave bank and engine in that order.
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
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The base update runs first, so the transition state and IsActive are current before
            // the stage logic reads them.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            {
                // None of the stage logic runs while the screen is inactive, so time, motion and
                // end checks all freeze while, for example, the pause menu has focus.
                if (IsActive)
                {
                    // Time starts at 100, so this test holds from the first update.
                    if (time <= 100)

                        time -= (float)gameTime.ElapsedGameTime.TotalSeconds;

                    // When time is up, the score alone decides the result. A score of 2000 or more
                    // (for example, 100 balloons with no bomb hits) opens the next-stage menu;
                    // anything less opens the retry menu. In both cases a transition background is
                    // added first, so it sits beneath the menu.
                    if (time <= 0)

                    {

                        if (score >= 2000)
                        {
                            ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                            ScreenManager.AddScreen(new PauseMenuScreenStage3(), ControllingPlayer);
                        }
                        else
                        {
                            ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                            ScreenManager.AddScreen(new PauseMenuScreenRetry2(), ControllingPlayer);
                        }
                    }
                   
                    
                    

                    // Checked only while time remains, so one update adds one pair of end screens.
                    else if (lives <= 0)
                    {
                        ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                        ScreenManager.AddScreen(new PauseMenuScreenRetry2(), ControllingPlayer);
                    }
                    // Clamps the pin to X -140..80 and Y -100..80, whatever moves HandleInput
                    // made.
                    if (pin.position.X <= -140)

                        pin.position.X = -140;
                    if (pin.position.X >= 80)

                        pin.position.X = 80;
                    if (pin.position.Y <= -100)

                        pin.position.Y = -100;
                    if (pin.position.Y >= 80)

                        pin.position.Y = 80;                    

                    // Moves or respawns each pool, then refreshes positionMatrix.
                    UpdateBombs();
                    UpdateBombsPurple();
                    UpdateBalloons();
                    UpdatePositionMatrix();
                }
            }
        }


        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // A null input throws here; ControllingPlayer.Value also throws if the screen has no
            // controlling player.
            if (input == null)
                throw new ArgumentNullException("input");

            // Look up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer.Value;

            // Reads the keyboard and gamepad state for the controlling player only.
            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad. This requires us to keep track of
            // whether a gamepad was ever plugged in, because we don't want to pause
            // on PC if they are playing with a keyboard and have no gamepad at all!
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];

            // Opening the pause menu skips movement, hit tests and the camera refresh for this
            // pass.
            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            }
            else
            {
                // Each direction is checked on its own, so two keys give diagonal movement of 2
                // units per axis per call, and opposite keys cancel each other.
                if (keyboardState.IsKeyDown(Keys.W) ||
                    gamePadState.IsButtonDown(Buttons.LeftThumbstickUp))
                {
                    pin.position.Y += 2;
                }


                if (keyboardState.IsKeyDown(Keys.S) ||
                    gamePadState.IsButtonDown(Buttons.LeftThumbstickDown))
                {
                    pin.position.Y -= 2;
                }


                if (keyboardState.IsKeyDown(Keys.A) ||
                    gamePadState.IsButtonDown(Buttons.LeftThumbstickLeft))
                {
                    pin.position.X -= 2;
                }


                if (keyboardState.IsKeyDown(Keys.D) ||
                    gamePadState.IsButtonDown(Buttons.LeftThumbstickRight))
                {
                    pin.position.X += 2;
                }

                //detect collision
                if (keyboardState.IsKeyDown(Keys.Space) ||
                   gamePadState.IsButtonDown(Buttons.A))
                {
                    //detect collision here
                    collision(pin);
                    // While Space or A is held, all three pools are tested on every input pass, so
                    // hits keep registering each pass rather than once per press.
                    collisionBomb(pin);
                    collisionBombPurple(pin);

                }

                // The camera position and target are constant; only the aspect ratio can change
                // between calls.
                UpdateCamera();
            }
        }
        /// <summary>
        /// A live balloon moves down by its velocity each update and dies below Y -150. A dead one,
        /// whether it fell or was popped, respawns in the same call with a random X in the top band
        /// and a new speed. For example, at 0.6 per update it covers the 250 units from 100 to -150
        /// in about 417 updates.
        /// </summary>
        private void UpdateBalloons()
        {
            foreach (GameObject s in balloons)
            {

                if (s.alive)
                {
                    s.position -= s.velocity;
                    if (s.position.Y < -150)
                        s.alive = false;
                }
                else
                {
                    s.alive = true;
                    // Z is interpolated between two zeros, so every object stays on the Z = 0
                    // plane.
                    s.position = new Vector3(
                        MathHelper.Lerp(
                        swordsmanMinPosition.X, swordsmanMaxPosition.X,
                        (float)r.NextDouble()),
                        MathHelper.Lerp(
                        swordsmanMinPosition.Y, swordsmanMaxPosition.Y,
                        (float)r.NextDouble()),
                        MathHelper.Lerp(
                        swordsmanMinPosition.Z, swordsmanMaxPosition.Z,
                        (float)r.NextDouble()));

                    // Velocity has only a Y part. It is subtracted from the position, so a
                    // positive value means falling.
                    s.velocity = new Vector3(0,
                        MathHelper.Lerp(
                        swordsmanMinVelocity, swordsmanMaxVelocity,
                        (float)r.NextDouble()), 0);
                }
            }
        }
        /// <summary>
        /// Runs the same fall-and-respawn cycle as UpdateBalloons for the bombs, sharing the spawn
        /// band and speed range.
        /// </summary>
        private void UpdateBombs()
        {
            foreach (GameObject c in bombs)
            {

                if (c.alive)
                {
                    c.position -= c.velocity;
                    if (c.position.Y < -150)
                        c.alive = false;
                }
                else
                {
                    c.alive = true;
                    c.position = new Vector3(
                        MathHelper.Lerp(
                        swordsmanMinPosition.X, swordsmanMaxPosition.X,
                        (float)r.NextDouble()),
                        MathHelper.Lerp(
                        swordsmanMinPosition.Y, swordsmanMaxPosition.Y,
                        (float)r.NextDouble()),
                        MathHelper.Lerp(
                        swordsmanMinPosition.Z, swordsmanMaxPosition.Z,
                        (float)r.NextDouble()));

                    c.velocity = new Vector3(0,
                        MathHelper.Lerp(
                        swordsmanMinVelocity, swordsmanMaxVelocity,
                        (float)r.NextDouble()), 0);
                }
            }
        }
        /// <summary>
        /// Mirrors the bomb cycle: purple bombs spawn at Y -100, add their velocity to rise, and
        /// die above Y 150, so they cross the screen upward.
        /// </summary>
        private void UpdateBombsPurple()
        {
            foreach (GameObject p in bombsPurple)
            {

                if (p.alive)
                {
                    p.position += p.velocity;
                    if (p.position.Y > 150)
                        p.alive = false;
                }
                else
                {
                    p.alive = true;
                    p.position = new Vector3(
                        MathHelper.Lerp(
                        swordsmanMinPositionleft.X, swordsmanMaxPositionleft.X,
                        (float)r.NextDouble()),
                        MathHelper.Lerp(
                        swordsmanMinPositionleft.Y, swordsmanMaxPositionleft.Y,
                        (float)r.NextDouble()),
                        MathHelper.Lerp(
                        swordsmanMinPositionleft.Z, swordsmanMaxPositionleft.Z,
                        (float)r.NextDouble()));

                    p.velocity = new Vector3(0,
                        MathHelper.Lerp(
                        swordsmanMinVelocity, swordsmanMaxVelocity,
                        (float)r.NextDouble()), 0);
                }
            }
        }
        /// <summary>
        /// Tests the pin against each live balloon. The pin's sphere is centred on its position
        /// with its radius set directly to pin.scale, while each balloon's mesh radius is
        /// multiplied by its 0.5 scale. A hit kills the balloon so the next Update respawns it, and
        /// plays the pop cue.
        /// </summary>
        private void collision(GameObject pin)
        {
            BoundingSphere sphere1 = pin.model.Meshes[0].BoundingSphere;
            //transform from object space to world space
            sphere1.Center = pin.position;
            //scale by model scale
            sphere1.Radius = pin.scale;

            BoundingSphere model2sphere;


            foreach (GameObject s in balloons)
            {
                if (s.alive)
                {
                    model2sphere = s.model.Meshes[0].BoundingSphere;
                    model2sphere.Center = s.position;
                    model2sphere.Radius *= s.scale;
                    // get the collision information
                    if (sphere1.Intersects(model2sphere))
                    {
                        // numEnemys doubles as the reward, so each balloon is worth 20 points.
                        score += numEnemys;
                        s.alive = false;
                        Cue sound = soundBank.GetCue("Balloon_Pop");
                        sound.Play();
                       
                    }
                }
            }
        }
        /// <summary>
        /// Runs the same test against the bombs; a hit costs 10 points and one life, and plays the
        /// bomb cue.
        /// </summary>
        private void collisionBomb(GameObject pin)
        {
            BoundingSphere sphere1 = pin.model.Meshes[0].BoundingSphere;
            //transform from object space to world space
            sphere1.Center = pin.position;
            //scale by model scale
            sphere1.Radius = pin.scale;

            BoundingSphere model2sphere;


            foreach (GameObject c in bombs)
            {
                if (c.alive)
                {
                    model2sphere = c.model.Meshes[0].BoundingSphere;
                    model2sphere.Center = c.position;
                    model2sphere.Radius *= c.scale;
                    // get the collision information
                    if (sphere1.Intersects(model2sphere))
                    {
                        score -= 10;
                        lives -= 1;
                        c.alive = false;
                        Cue sound = soundBank.GetCue("bomb");
                        sound.Play();

                    }
                }
            }
        }
        /// <summary>
        /// Runs the same test against the purple bombs; a hit costs 10 points and two lives, so
        /// from 5 lives three purple hits (5, 3, 1, -1) end the stage.
        /// </summary>
        private void collisionBombPurple(GameObject pin)
        {
            BoundingSphere sphere1 = pin.model.Meshes[0].BoundingSphere;
            //transform from object space to world space
            sphere1.Center = pin.position;
            //scale by model scale
            sphere1.Radius = pin.scale;

            BoundingSphere model2sphere;


            foreach (GameObject p in bombsPurple)
            {
                if (p.alive)
                {
                    model2sphere = p.model.Meshes[0].BoundingSphere;
                    model2sphere.Center = p.position;
                    model2sphere.Radius *= p.scale;
                    // get the collision information
                    if (sphere1.Intersects(model2sphere))
                    {
                        score -= 10;
                        lives -= 2;
                        p.alive = false;
                        Cue sound = soundBank.GetCue("bomb");
                        sound.Play();

                    }
                }
            }
        }
        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Clears only the colour target, to black.
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.Black, 0, 0);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            Rectangle bounds = new Rectangle(0, 0, ScreenManager.GraphicsDevice.Viewport.Width,
                                                   ScreenManager.GraphicsDevice.Viewport.Height);



            // The background is stretched over the whole viewport and drawn without tint.
            spriteBatch.Begin();

            // Draw the background
            spriteBatch.Draw(back, bounds, Color.White);

            spriteBatch.End();
            // SpriteBatch turns the depth test off; the models need it back on.
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            // Only live objects are drawn; dead ones come back through the next Update.
            foreach (GameObject s in balloons)
            {
                if (s.alive)
                    DrawGameObject(s);
            }
            foreach (GameObject c in bombs)
            {
                if (c.alive)
                    DrawGameObject(c);
            }
            foreach (GameObject p in bombsPurple)
            {
                if (p.alive)
                    DrawGameObject(p);
            }
            spriteBatch.Begin();



            // Each HUD label sits 200 pixels left of the viewport's right edge (x = 600 on an
            // 800-wide viewport), with its value 25 pixels below. Each string has its own
            // Begin/End pair.
            spriteBatch.DrawString(font, "Scores", new Vector2(bounds.Right - 200, scoreDrawPoint.Y), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            spriteBatch.DrawString(font, score.ToString(), new Vector2(bounds.Right - 200, scoreDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            spriteBatch.DrawString(font, "Lifes ", new Vector2(bounds.Right - 200, liveDrawPoint.Y), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            spriteBatch.DrawString(font, lives.ToString(), new Vector2(bounds.Right - 200, liveDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            spriteBatch.DrawString(font, "Level", new Vector2(bounds.Right - 200, stageDrawPoint.Y), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            spriteBatch.DrawString(font, stage.ToString(), new Vector2(bounds.Right - 200, stageDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            spriteBatch.DrawString(font, "Time", new Vector2(bounds.Right - 200, timeDrawPoint.Y), Color.Yellow);
            spriteBatch.End();
            spriteBatch.Begin();
            // The remaining time is printed as the raw float, decimals included.
            spriteBatch.DrawString(font, time.ToString(), new Vector2(bounds.Right - 200, timeDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();
            
            // Turns depth testing back on after the HUD's sprite batches, before the pin is drawn
            // last.
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            foreach (ModelMesh mesh in pin.model.Meshes)
            {
                // This is where the mesh orientation is set, as well 
                // as our camera and projection.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Projection = projectionMatrix;
                    effect.View = viewMatrix;
                    // The pin's world transform turns it half a circle about Y, then applies
                    // rotation as yaw X, pitch Y and roll Z, then moves it to its position; every
                    // mesh is tinted yellow.
                    effect.World = Matrix.CreateRotationY(MathHelper.Pi) * Matrix.CreateFromYawPitchRoll(pin.rotation.X, pin.rotation.Y, pin.rotation.Z) * Matrix.CreateTranslation(pin.position);
                    effect.EnableDefaultLighting();
                    effect.DiffuseColor = Color.Yellow.ToVector3();
                }

                // Draw the mesh, using the effects set above.
                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws one pool object with its scale applied. Unlike the pin, rotation.Y is passed as
        /// yaw and rotation.X as pitch, and the world transform rotates, then scales, then
        /// translates.
        /// </summary>
        private void DrawGameObject(GameObject gameobject)
        {
            foreach (ModelMesh mesh in gameobject.model.Meshes)
            {
                // This is where the mesh orientation is set, as well 
                // as our camera and projection.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.World = Matrix.CreateFromYawPitchRoll(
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

  
    /// <summary>
    /// Event data that carries a player index to handlers, such as the menu-entry and message-box
    /// handlers in PauseMenuScreen.
    /// </summary>
    class PlayerIndexEventArgs : EventArgs
    {
        PlayerIndex playerIndex;


        /// <summary>
        /// Constructor.
        /// </summary>
        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
        }


        /// <summary>
        /// Gets the player index associated with the event.
        /// </summary>
        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }
    }
}
