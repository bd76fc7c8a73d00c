using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ballbuster
{
    /// <summary>
    /// The game: an 800x480 window whose screen manager starts on the main menu over its
    /// background.
    /// </summary>
    class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        public Game1()
        {
            Content.RootDirectory = "Content";

            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 480;

            screenManager = new ScreenManager(this);
            Components.Add(screenManager);

            screenManager.AddScreen(new BackgroundScreen(), null);
            screenManager.AddScreen(new MainMenuScreen(), null);
        }

        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.Black);

            base.Draw(gameTime);
        }
    }

    class GameplayScreenStage5 : GameScreen
    {
        #region Fields     
        /// <summary>
        /// 28 balloons against 23 clouds.
        /// </summary>
        const int numEnemys = 28;

        GameObject pin = new GameObject();
        int lives = 7;
        int stage = 5;
        float time = 250;
        ContentManager Content;
        AudioEngine engine;
        SoundBank soundBank;
        WaveBank waveBank;
        Texture2D back, sidePanel, frame;
        int score;
        SpriteFont font;
        Vector2 scoreDrawPoint = new Vector2(660, 50);
        Vector2 liveDrawPoint = new Vector2(660, 100);
        Vector2 stageDrawPoint = new Vector2(660, 150);
        Vector2 timeDrawPoint = new Vector2(660, 200);

        Matrix viewMatrix;
        Matrix projectionMatrix;
        KeyboardState oldKeyState;

        GameObject[] balloons;
        GameObject[] bombs;
        Matrix positionMatrix;
        Random r = new Random();
        int numBombs = 23;
        Vector3 position = new Vector3(0, 0, 0);
        Vector3 swordsmanMinPosition = new Vector3(-120.0f, 100.0f, 0.0f);
        Vector3 swordsmanMaxPosition = new Vector3(60.0f, 100.0f, 0.0f);
        float swordsmanMinVelocity = 1.0f;
        float swordsmanMaxVelocity = 1.5f;

        #endregion
      
        #region Initialization
        /// <summary>
        /// The audio engine and banks are created once per screen object. UnloadContent disposes
        /// them.
        /// </summary>
        public GameplayScreenStage5()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            engine = new AudioEngine("Content/Audio/songs.xgs");
            waveBank = new WaveBank(engine, "Content/Audio/Wave Bank.xwb");
            soundBank = new SoundBank(engine, "Content/Audio/Sound Bank.xsb");
        }


        public override void LoadContent()
        {
            // Created only on the first load; a later LoadContent on the same screen reuses it.
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            //Load Previous KeyboardState as blank to start with
            oldKeyState = Keyboard.GetState();
            font = Content.Load<SpriteFont>("font");
            back = Content.Load<Texture2D>("background");
            font = Content.Load<SpriteFont>("font");
            pin.model = Content.Load<Model>("pin");
            pin.position.X = 0;
            pin.position.Y = 0f;
            pin.position.Z = 0f;


            balloons = new GameObject[numEnemys];
            for (int i = 0; i < numEnemys; i++)
            {
                balloons[i] = new GameObject();
                // ContentManager caches by asset name, so all balloons share one Model and its
                // effects; this works only because DrawGameObject sets World on the shared effects
                // right before each mesh.Draw.
                balloons[i].model = Content.Load<Model>("baloon");
                balloons[i].scale = 0.5f;
                balloons[i].rotation = new Vector3(-0.0f, 0.0f, 0.0f);
            }

            bombs = new GameObject[numBombs];
            for (int i = 0; i < numBombs; i++)
            {
                bombs[i] = new GameObject();
                // All clouds share one cached Model the same way as the balloons.
                bombs[i].model = Content.Load<Model>("cloud");
                bombs[i].scale = 0.5f;
                bombs[i].rotation = new Vector3(-0.0f, 0.0f, 0.0f);
            }
           


            // once the load has finished, we use ResetElapsedTime to tell the game's
            // timing mechanism that we have just finished a very long frame, and that
            // it should not try to catch up.
			System.Threading.Thread.Sleep(5000);
            // Called after the slow load so the game loop does not run extra updates to make up
            // the lost time.
            ScreenManager.Game.ResetElapsedTime();
        }


        public override void UnloadContent()
        {
            // Unloads every asset this screen's ContentManager loaded, including the shared
            // models.
            Content.Unload();
            soundBank.Dispose();
            waveBank.Dispose();
            engine.Dispose();
        }

        #endregion

        #region Update and Draw

        public void UpdatePositionMatrix()
        {
            positionMatrix = Matrix.CreateTranslation(position.X, position.Y, position.Z);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            //Check if we won!

            if (IsActive)
            {
                //Check Timer            
                if (time <= 250)
                {
                    // Uses elapsed seconds, so the countdown is frame-rate independent. Starting
                    // from 250 it runs about 250 seconds; at 60 updates a second each step removes
                    // about 0.0167.
                    time -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                // This check runs every active update once time reaches zero. The background is
                // added before the menu so the menu is the later screen.
                if (time <= 0)
                {
                    ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                    ScreenManager.AddScreen(new PauseMenuScreenStageCongrats(), ControllingPlayer);
                }

                // Lives start at 7 and each cloud hit removes one, so the seventh cloud hit
                // triggers the retry screens.
                else if (lives <= 0)
                {
                    ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                    ScreenManager.AddScreen(new PauseMenuScreenRetry(), ControllingPlayer);
                }

                #region Keyboard Updates

                //Restrict pin movment within bounderies
                if (pin.position.X <= -140) pin.position.X = -140f;
                if (pin.position.X >= 80) pin.position.X = 80f;

                if (pin.position.Y <= -100) pin.position.Y = -100f;
                if (pin.position.Y >= 80) pin.position.Y = 80f;
                #endregion
                
                UpdateBombs();
                UpdateBalloons();
                UpdatePositionMatrix();
            }
        }

        #endregion


        #region Handle Input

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
            bool gamePadDisconnected = !gamePadState.IsConnected && input.GamePadWasConnected[playerIndex];
            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad. This requires us to keep track of
            // whether a gamepad was ever plugged in, because we don't want to pause
            // on PC if they are playing with a keyboard and have no gamepad at all!
            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            }

            //Test Keys
            if (keyboardState.IsKeyDown(Keys.W) ||
                 gamePadState.IsButtonDown(Buttons.LeftThumbstickUp))
            {
                //Move Pin Up
                pin.position.Y += 2;      

            }
            
            if (keyboardState.IsKeyDown(Keys.S) || 
                gamePadState.IsButtonDown(Buttons.LeftThumbstickDown))
            {
                //Move Pin down
                pin.position.Y -= 2;
                
                
            }
            
            if (keyboardState.IsKeyDown(Keys.A) || 
                gamePadState.IsButtonDown(Buttons.LeftThumbstickLeft))
            {
                //Move Pin left
                pin.position.X-=2;      
            }
            
            if (keyboardState.IsKeyDown(Keys.D) || 
                gamePadState.IsButtonDown(Buttons.LeftThumbstickRight))
            {
                //Move Pin Right
                pin.position.X+=2;        
                
            }

            // Hits are tested only while Space or A is held, so touching a balloon or cloud
            // without the button does nothing. Holding it tests every call.
            if (keyboardState.IsKeyDown(Keys.Space) || 
                gamePadState.IsButtonDown(Buttons.A))
            {
                 collision(pin);
                 collisionBomb(pin);

            }


            // View and projection are only assigned here, so Draw uses whatever was set by the
            // last input pass.
            UpdateCamera();
        }
        #endregion


        #region Update Camera
        private void UpdateCamera()
        {         
            // Fixed camera 220 units in front and 50 above, looking at the origin where the pin
            // starts.
            Vector3 camerapos = new Vector3(0, 50, 220);
            Vector3 cameraup = new Vector3(0, 1, 0);
            viewMatrix = Matrix.CreateLookAt(camerapos, new Vector3(0,0,0), cameraup);
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            // With an 800x480 viewport this is 1.667.
            float aspectRatio = viewport.Width / (float)viewport.Height;
            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(
                   MathHelper.PiOver4,
                   aspectRatio,
                   0.1f, 5000000000.0f);
        }

        #endregion
        
        #region EnemySpawn

        /*Enemy Spawn, Spawns enemies in RANDOM locations, 
         * Checks to see if the enemies are visible or not and spawns new ones once it goes off screen.
         * */

        private void UpdateBalloons()
        {
            foreach (GameObject i in balloons)
            {
                if (i.alive)
                {
                    // Velocity Y is positive, so subtracting it moves the object down by 1.0 to
                    // 1.5 units per update, not scaled by elapsed time. The 250-unit fall from Y
                    // 100 to below -150 takes 251 updates at 1.0 and 167 at 1.5.
                    i.position -= i.velocity;

                    if (i.position.Y < -150)
                    {
                        i.alive = false;
                    }
                }
                else
                {
                    // A dead slot is refilled on the very next update, so there are always 28
                    // balloons in play. A popped balloon reappears at the top one frame later.
                    i.alive = true;
                    // Min and max Y are both 100 and Z is 0 at both ends, so only X varies: spawns
                    // fall from Y 100 with X in [-120, 60].
                    i.position = new Vector3(
                        MathHelper.Lerp(swordsmanMinPosition.X, swordsmanMaxPosition.X, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPosition.Y, swordsmanMaxPosition.Y, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPosition.Z, swordsmanMaxPosition.Z, (float)r.NextDouble()));
                    i.velocity = new Vector3(
                        0,
                        MathHelper.Lerp(swordsmanMinVelocity, swordsmanMaxVelocity, (float)r.NextDouble()),
                        0);
                }

            }
        }

        private void UpdateBombs()
        {
            foreach (GameObject i in bombs)
            {
                if (i.alive)
                {
                    i.position -= i.velocity;

                    if (i.position.Y < -150)
                    {
                        i.alive = false;
                    }
                }
                else
                {
                    i.alive = true;
                    // Clouds reuse the balloon spawn ranges and speeds, so they cannot be told
                    // apart by where they appear.
                    i.position = new Vector3(
                        MathHelper.Lerp(swordsmanMinPosition.X, swordsmanMaxPosition.X, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPosition.Y, swordsmanMaxPosition.Y, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPosition.Z, swordsmanMaxPosition.Z, (float)r.NextDouble()));
                    i.velocity = new Vector3(
                        0,
                        MathHelper.Lerp(swordsmanMinVelocity, swordsmanMaxVelocity, (float)r.NextDouble()),
                        0);
                    
                }
            }
        }

        #endregion

        #region Collision
        /*Collison method to check when the ball touches the enemy, It works by creating an 
         * imagery scaled sphere around the ball and the enemy, and checking to see if the two points intersect 
         * */
        private void collision(GameObject pin)
        {
            // Only the first mesh's bounding sphere is used. The pin's radius is its scale as is,
            // not the mesh radius times scale.
            BoundingSphere fSphere = pin.model.Meshes[0].BoundingSphere;
            fSphere.Center = pin.position;
            fSphere.Radius = pin.scale;

            foreach (GameObject i in balloons)
            {

                if (i.alive)
                {
                    BoundingSphere eSphere = i.model.Meshes[0].BoundingSphere;
                    eSphere.Center = i.position;
                    // Mesh radius times 0.5 matches the 0.5 scale used when drawing, so the hit
                    // sphere follows the drawn size.
                    eSphere.Radius = eSphere.Radius * i.scale;

                    if (fSphere.Intersects(eSphere))
                    {
                        score += 1;

                        // Marking the balloon dead inside the loop means one press pops each
                        // overlapping balloon once. Several overlapping balloons all score.
                        i.alive = false;                   

                        //Play Sound   

                        Cue cue = soundBank.GetCue("Balloon_Pop"); //Balloon Sound
                        // A fresh cue is fetched per hit, so several pops in one frame each play
                        // their own sound.
                        cue.Play();
                    }
                }
            }
        }
        /*Collison method to check when the ball touches the enemy, It works by creating an 
         * imagery scaled sphere around the ball and the enemy, and checking to see if the two points intersect 
         * */
        private void collisionBomb(GameObject pin)
        {
            BoundingSphere fSphere = pin.model.Meshes[0].BoundingSphere;
            fSphere.Center = pin.position;
            fSphere.Radius = pin.scale;

            foreach (GameObject i in bombs)
            {

                if (i.alive)
                {
                    BoundingSphere eSphere = i.model.Meshes[0].BoundingSphere;
                    eSphere.Center = i.position;
                    eSphere.Radius = eSphere.Radius * i.scale;

                    if (fSphere.Intersects(eSphere))
                    {
                        // A cloud costs 10 points and a life, and the score can go negative. One
                        // press that overlaps two clouds costs 20 points and two lives.
                        score -= 10;

                        lives -= 1;
                        i.alive = false;                                          

                        //Sound                       

                        Cue cue = soundBank.GetCue("bomb");
                        cue.Play();
                    }
                }
            }
        } 
        #endregion

        #region Draw
        public override void Draw(GameTime gameTime)
        {
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.Black, 0, 0);

            //Background and Backdrop           

            var spriteBatch = ScreenManager.SpriteBatch;

            var rect = new Rectangle(0, 0,
                ScreenManager.GraphicsDevice.Viewport.Width,
                     ScreenManager.GraphicsDevice.Viewport.Height);


            

            //Draw Background Image         
           
           
            spriteBatch.Begin();

            // Stretches the background to the full viewport whatever its source size.
            spriteBatch.Draw(back, rect, Color.White);

            spriteBatch.End();
            // SpriteBatch turns the depth test off; the models need it back on.
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            



            #region Draw EnemySpawns

            foreach (GameObject i in balloons)
            {
                if (i.alive)
                {
                    DrawGameObject(i);
                }
            }

            foreach (GameObject i in bombs)
            {
                if (i.alive)
                {
                    DrawGameObject(i);
                }
            }
            #endregion


            #region SpriteFonts

            //Draw Score
            spriteBatch.Begin();
            // HUD text sits 200 pixels left of the right edge, with labels at the draw points' Y
            // and values 25 pixels below. On an 800-wide viewport that is x = 600.
            spriteBatch.DrawString(font, "Scores", new Vector2(rect.Right - 200, scoreDrawPoint.Y), Color.Yellow);
            spriteBatch.End();

            spriteBatch.Begin();
              spriteBatch.DrawString(font, score + "", new Vector2(rect.Right - 200, scoreDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();



            //Draw Lives            
            spriteBatch.Begin();
            spriteBatch.DrawString(font, "Lifes ", new Vector2(rect.Right - 200, liveDrawPoint.Y), Color.Yellow);
            spriteBatch.End();

            spriteBatch.Begin();
            spriteBatch.DrawString(font, lives + "", new Vector2(rect.Right - 200, liveDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();



            //Draw Stage
            spriteBatch.Begin();
            spriteBatch.DrawString(font, "Level", new Vector2(rect.Right - 200, stageDrawPoint.Y), Color.Yellow);
            spriteBatch.End();

            spriteBatch.Begin();
            spriteBatch.DrawString(font, stage + "", new Vector2(rect.Right - 200, stageDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();




            //Draw Timer         
            spriteBatch.Begin();
            spriteBatch.DrawString(font, "Time", new Vector2(rect.Right - 200, timeDrawPoint.Y), Color.Yellow);
            spriteBatch.End();

            spriteBatch.Begin();
            // Time is drawn as the raw float, fractions included.
            spriteBatch.DrawString(font, time + "", new Vector2(rect.Right - 200, timeDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();

            #endregion         
            
          


            #region Draw Pin
            // The pin is drawn last, after the HUD text.
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            foreach (ModelMesh mesh in pin.model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Projection = projectionMatrix;
                    effect.View = viewMatrix;
                    // The pin is turned half a turn about Y before its own rotation and is not
                    // scaled. Here yaw comes from rotation.X and pitch from rotation.Y, while
                    // DrawGameObject takes yaw from rotation.Y.
                    effect.World =  Matrix.CreateRotationY(MathHelper.Pi) *
                                    Matrix.CreateFromYawPitchRoll(pin.rotation.X,
                                    pin.rotation.Y, pin.rotation.Z) *
                                    Matrix.CreateTranslation(pin.position);                  
                    effect.EnableDefaultLighting();
                    // Overrides the model's own colour every frame, so the pin always draws
                    // yellow.
                    effect.DiffuseColor = Color.Yellow.ToVector3();
                }

                mesh.Draw();
            }

            #endregion
        }

        private void DrawGameObject(GameObject gameobject)
        {
            foreach (ModelMesh mesh in gameobject.model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    // Rotate, then scale, then translate, so each object spins and scales about
                    // its own origin before moving into place. Scale is uniform, so swapping the
                    // first two would give the same result.
                    effect.World = Matrix.CreateFromYawPitchRoll(
                        gameobject.rotation.Y,
                        gameobject.rotation.X,
                        gameobject.rotation.Z) * Matrix.CreateScale(
                        gameobject.scale) * Matrix.CreateTranslation(
                        gameobject.position);
                    effect.View = viewMatrix;
                    effect.Projection = projectionMatrix;
                }
                mesh.Draw();
            }
        }
        #endregion
    }

    /// <summary>
    /// Same flow as LoadingScreen; only the message differs.
    /// </summary>
    class LoadingScreen2 : GameScreen
    {
        bool loadingIsSlow;
        bool otherScreensAreGone;

        GameScreen[] screensToLoad;


        public LoadingScreen2(ScreenManager screenManager, bool loadingIsSlow,
                             GameScreen[] screensToLoad)
        {
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
        }


        /// <summary>
        /// Every current screen is told to exit, and this screen waits until it is the only one
        /// left before adding screensToLoad.
        /// </summary>
        public static void Load(ScreenManager screenManager, bool loadingIsSlow,
                                PlayerIndex? controllingPlayer,
                                params GameScreen[] screensToLoad)
        {
            // Every current screen is told to exit before the loading screen is added.
            foreach (GameScreen screen in screenManager.GetScreens())
                screen.ExitScreen();

            LoadingScreen2 loadingScreen = new LoadingScreen2(screenManager,
                                                             loadingIsSlow,
                                                             screensToLoad);

            screenManager.AddScreen(loadingScreen, controllingPlayer);
        }


        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                    bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // If all the previous screens have finished transitioning
            // off, it is time to actually perform the load.
            if (otherScreensAreGone)
            {
                // This screen removes itself before adding the new screens, so they never see it
                // in the screen list; null entries in screensToLoad are skipped.
                ScreenManager.RemoveScreen(this);

                foreach (GameScreen screen in screensToLoad)
                {
                    if (screen != null)
                    {
                        ScreenManager.AddScreen(screen, ControllingPlayer);
                    }
                }

                // Once the load has finished, we use ResetElapsedTime to tell
                // the game's timing mechanism that we have just finished a very
                // long frame, and that it should not try to catch up.
                ScreenManager.Game.ResetElapsedTime();
            }
        }


        public override void Draw(GameTime gameTime)
        {
            // If we are the only active screen, that means all the previous screens
            // must have finished transitioning off. We check for this in the Draw
            // method, rather than in Update, because it isn't enough to just test
            // ScreenState == TransitionOff: we only want to perform the load right
            // at the end of the transition, at the point when it has become hidden.
            if ((ScreenState == ScreenState.Active) &&
                (ScreenManager.GetScreens().Length == 1))
            {
                // Set here but acted on in the next Update, so the screens to load are added one
                // frame after this screen is found to be the only one left.
                otherScreensAreGone = true;
            }

            // The gameplay screen takes a while to load, so we display a loading
            // message while that is going on, but the menus load very quickly, and
            // it would look silly if we flashed this up for just a fraction of a
            // second while returning from the game to the menus. This parameter
            // tells us how long the loading is going to take, so we know whether
            // to bother drawing the message.
            if (loadingIsSlow)
            {
                SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
                SpriteFont font = ScreenManager.Font;
                string message = "Score 2000 points to complete this level." ;

                // Center the text in the viewport.
                Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
                Vector2 textSize = font.MeasureString(message);
                // Half the leftover space on each side: an 800x480 viewport and 400x30 text give
                // (200, 225).
                Vector2 textPosition = (viewportSize - textSize) / 2;

                Color color = new Color(200, 255, 180);

                // Draw the text.
                spriteBatch.Begin();
                spriteBatch.DrawString(font, message, textPosition, color);
                spriteBatch.End();
            }
        }
    }


    /// <summary>
    /// Exits every current screen, waits until it is the only one left, then adds screensToLoad.
    /// </summary>
    class LoadingScreen : GameScreen
    {
        bool loadingIsSlow;
        bool otherScreensAreGone;

        GameScreen[] screensToLoad;


        public LoadingScreen(ScreenManager screenManager, bool loadingIsSlow,
                             GameScreen[] screensToLoad)
        {
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
        }


        public static void Load(ScreenManager screenManager, bool loadingIsSlow,
                                PlayerIndex? controllingPlayer,
                                params GameScreen[] screensToLoad)
        {
            foreach (GameScreen screen in screenManager.GetScreens())
                screen.ExitScreen();

            LoadingScreen loadingScreen = new LoadingScreen(screenManager,
                                                             loadingIsSlow,
                                                             screensToLoad);

            screenManager.AddScreen(loadingScreen, controllingPlayer);
        }


        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                    bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // If all the previous screens have finished transitioning
            // off, it is time to actually perform the load.
            if (otherScreensAreGone)
            {
                // This screen removes itself before adding the new screens; null entries are
                // skipped.
                ScreenManager.RemoveScreen(this);

                foreach (GameScreen screen in screensToLoad)
                {
                    if (screen != null)
                    {
                        ScreenManager.AddScreen(screen, ControllingPlayer);
                    }
                }

                // Once the load has finished, we use ResetElapsedTime to tell
                // the game's timing mechanism that we have just finished a very
                // long frame, and that it should not try to catch up.
                ScreenManager.Game.ResetElapsedTime();
            }
        }


        public override void Draw(GameTime gameTime)
        {
            // If we are the only active screen, that means all the previous screens
            // must have finished transitioning off. We check for this in the Draw
            // method, rather than in Update, because it isn't enough to just test
            // ScreenState == TransitionOff: we only want to perform the load right
            // at the end of the transition, at the point when it has become hidden.
            if ((ScreenState == ScreenState.Active) &&
                (ScreenManager.GetScreens().Length == 1))
            {
                // Set here and acted on in the next Update.
                otherScreensAreGone = true;
            }

            // The gameplay screen takes a while to load, so we display a loading
            // message while that is going on, but the menus load very quickly, and
            // it would look silly if we flashed this up for just a fraction of a
            // second while returning from the game to the menus. This parameter
            // tells us how long the loading is going to take, so we know whether
            // to bother drawing the message.
            if (loadingIsSlow)
            {
                SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
                SpriteFont font = ScreenManager.Font;
                string message = "Loading...";

                // Center the text in the viewport.
                Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
                Vector2 textSize = font.MeasureString(message);
                Vector2 textPosition = (viewportSize - textSize) / 2;

                Color color = new Color(200, 255, 180);

                // Draw the text.
                spriteBatch.Begin();
                spriteBatch.DrawString(font, message, textPosition, color);
                spriteBatch.End();
            }
        }
    }
}
