/*
 * Runs the third stage of a 3D balloon-popping game as a screen: a player-moved pin, falling
 * balloons and bombs, and a countdown. Audio is opened in the constructor and LoadContent builds
 * the object pools. Each active Update ticks the timer, checks the end conditions, clamps the pin
 * and moves or respawns every pooled object. HandleInput moves the pin, tests for hits while the
 * fire key is held, and rebuilds the camera matrices that Draw then uses for every model. Score,
 * lives and time are fields shared by all these methods, and reaching the end adds result screens
 * through the ScreenManager.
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
    /// Relies on GameScreen for IsActive, ScreenManager, ControllingPlayer and the transition times
    /// set in the constructor.
    /// </summary>
    class GameplayScreenStage3 : GameScreen
    {
        /// <summary>
        /// Size of the balloon pool; LoadContent allocates exactly this many balloons, so at most
        /// this many can be alive at once.
        /// </summary>
        const int numEnemys = 17; 

        /// <summary>
        /// Created lazily in LoadContent from the game's services with root "Content";
        /// UnloadContent releases every asset it loaded.
        /// </summary>
        ContentManager Content;
        /// <summary>
        /// XACT audio objects built in the constructor; the sound bank supplies the cues played on
        /// hits, and UnloadContent disposes all three.
        /// </summary>
        AudioEngine engine;
        SoundBank soundBank;
        WaveBank waveBank;
        Texture2D back;
        Texture2D sidePanel;
        Texture2D frame;
        /// <summary>
        /// Starts at 0. Balloon hits add 20 and green bomb hits add 30, while plain and purple bomb
        /// hits subtract 10, so it can go negative. A score of at least 3000 when time runs out
        /// opens the next stage.
        /// </summary>
        int score;
        SpriteFont font;

        /// <summary>
        /// Rebuilt by UpdateCamera from HandleInput and read by every model draw; until
        /// UpdateCamera first runs, both hold the default all-zero matrix.
        /// </summary>
        Matrix viewMatrix;
        Matrix projectionMatrix;
        
      

       


     KeyboardState oldKeyState;

       
        
        
        //declare ypur variables up here:
       
        GameObject[] balloons;
        /// <summary>
        /// The player's pin: HandleInput moves it, Update clamps it, and each collision check
        /// centres the hit sphere on it.
        /// </summary>
        GameObject pin = new GameObject();
        /// <summary>
        /// Three pools: plain bombs fall like balloons, purple bombs rise from below, and the green
        /// pool rises faster and is retired much higher; pool sizes come from the counts below.
        /// </summary>
        GameObject[] bombs;
        GameObject[] bombsPurple;
        GameObject[] bombsGreen;

        /// <summary>
        /// A plain bomb hit takes 1 life, a purple hit takes 2 and a green hit gives 1. Update ends
        /// the stage with the retry screens once this reaches 0 or below, e.g. 5 - 2 - 2 - 1 = 0.
        /// </summary>
        int lives = 5;
        int stage = 3;
        /// <summary>
        /// Countdown in seconds, reduced by elapsed game time on each active Update; e.g. at 60
        /// updates per second each frame removes about 0.0167.
        /// </summary>
        float time = 130.0f;

        /// <summary>
        /// Draw uses only the Y of these points. It places each HUD label at that height and its
        /// value 25 pixels lower, taking X from the viewport's right edge minus 200.
        /// </summary>
        Vector2 scoreDrawPoint = new Vector2(660, 50);
        Vector2 liveDrawPoint = new Vector2(660, 100);
        Vector2 stageDrawPoint = new Vector2(660, 150);
        Vector2 timeDrawPoint = new Vector2(660, 200);

        /// <summary>
        /// Shared random source for every respawn position and speed.
        /// </summary>
        Random r = new Random();

        /// <summary>
        /// Pool sizes read by LoadContent; changing them after loading does not resize the arrays.
        /// </summary>
        int numBombs = 15;
        int numBombsPurple = 15;
        int numBombsGreen = 1;

        Vector3 position = new Vector3(0, 0, 0);

        /// <summary>
        /// Spawn box for balloons and plain bombs. X is drawn from -120 to 60, while Y stays at 100
        /// because both ends share it, so they appear along a top line.
        /// </summary>
        Vector3 swordsmanMinPosition = new Vector3(-120, 100, 0);
        Vector3 swordsmanMaxPosition = new Vector3(60, 100, 0);

        /// <summary>
        /// Spawn line for purple bombs: the same X range at Y -100, so they start low and rise.
        /// </summary>
        Vector3 swordsmanMinPositionleft = new Vector3(-120, -100, 0);
        Vector3 swordsmanMaxPositionleft = new Vector3(60, -100, 0);

        /// <summary>
        /// Spawn line for the green bomb: X from -100 to 60, Y -100.
        /// </summary>
        Vector3 swordsmanMinPositiongreen = new Vector3(-100, -100, 0);
        Vector3 swordsmanMaxPositiongreen = new Vector3(60, -100, 0);

        /// <summary>
        /// Per-update speed for balloons and both bomb pools. Lerp(0.6, 0.17, t) gives 0.6 at t = 0
        /// and 0.17 at t = 1, e.g. 0.385 at t = 0.5.
        /// </summary>
        float swordsmanMinVelocity = 0.6f;
        float swordsmanMaxVelocity = 0.17f;

        /// <summary>
        /// Speed range for the green bomb, from 1.17 to 1.6 units per update.
        /// </summary>
        float swordsmanMinVelocitygreen = 1.6f;
        float swordsmanMaxVelocitygreen = 1.17f;

        /// <summary>
        /// The engine has to exist before the wave and sound banks built on it. These file paths
        /// are relative to the working directory, not to the content manager.
        /// </summary>
        public GameplayScreenStage3()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            engine = new AudioEngine("Content/Audio/songs.xgs");
            waveBank = new WaveBank(engine, "Content/Audio/Wave Bank.xwb");
            soundBank = new SoundBank(engine, "Content/Audio/Sound Bank.xsb");
            
        }
        Matrix positionMatrix;

        


        /// <summary>
        /// Rebuilds positionMatrix from the position field on each active Update; it only
        /// translates, with no rotation or scale.
        /// </summary>
        public void UpdatePositionMatrix()
        {
            positionMatrix = Matrix.CreateTranslation(position.X, position.Y, position.Z);
            
        }

       
       /// <summary>
       /// Recomputes view and projection each time input is handled. The camera is fixed at (0, 50,
       /// 220) and looks at the origin.
       /// </summary>
       void UpdateCamera()
       {
           //update the camera position:
           Vector3 cameraPosition = new Vector3(0, 50, 220);

           Vector3 cameraUp = new Vector3(0, 1, 0);
           viewMatrix = Matrix.CreateLookAt(
            cameraPosition, new Vector3(0, 0, 0), cameraUp);

           Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
           // Casting to float before dividing makes e.g. 800 / 600 give 1.333 rather than the
           // integer 1.
           float aspectRatio = viewport.Width / (float)viewport.Height;

           // 45 degree field of view, with near plane 0.1 and far plane 5e9.
           projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, aspectRatio, 0.1f, 5e9f);
       }

        public override void LoadContent()
        {
            // Reused if already created, so reloading the screen keeps one manager.
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");
            int i;
            int j;
            int k;
            int l;
            oldKeyState = Keyboard.GetState();

            font = Content.Load<SpriteFont>("font");
            back = Content.Load<Texture2D>("background");
            font = Content.Load<SpriteFont>("font");
            // Content.Load caches by asset name, so each pool shares one Model instance per asset.
            // Per-object transforms therefore have to be set on the effects just before every
            // draw.
            pin.model = Content.Load<Model>("pin");
            pin.position.X = 0;
            pin.position.Y = 0;
            pin.position.Z = 0;
            // 5 radians, which Draw passes as the pitch argument of CreateFromYawPitchRoll.
            pin.rotation.Y = 5.0f;


            // Each object gets scale 0.5 and zero rotation here. Position, velocity and alive are
            // left to the update methods, which respawn any object that is not alive.
            balloons = new GameObject[numEnemys];
            for (i = 0; i < numEnemys; i++)
            {
                balloons[i] = new GameObject();
                balloons[i].model = Content.Load<Model>("baloon");
                balloons[i].scale = 0.5f;
                balloons[i].rotation = new Vector3(-0, 0, 0);
            }

            bombs = new GameObject[numBombs];
            for (j = 0; j < numBombs; j++)
            {
                bombs[j] = new GameObject();
                bombs[j].model = Content.Load<Model>("bomb");
                bombs[j].scale = 0.5f;
                bombs[j].rotation = new Vector3(-0, 0, 0);
            }

            bombsPurple = new GameObject[numBombsPurple];
            for (k = 0; k < numBombsPurple; k++)
            {
                bombsPurple[k] = new GameObject();
                bombsPurple[k].model = Content.Load<Model>("bombpurple");
                bombsPurple[k].scale = 0.5f;
                bombsPurple[k].rotation = new Vector3(-0, 0, 0);
            }

            bombsGreen = new GameObject[numBombsGreen];
            for (l = 0; l < numBombsGreen; l++)
            {
                bombsGreen[l] = new GameObject();
                bombsGreen[l].model = Content.Load<Model>("bombgreen");
                bombsGreen[l].scale = 0.5f;
                bombsGreen[l].rotation = new Vector3(-0, 0, 0);
            }
            // Blocks this thread for five seconds, then resets the game clock so the next Update
            // does not receive those five seconds as one long elapsed step.
            Thread.Sleep(5000);
            ScreenManager.Game.ResetElapsedTime();
        }

        /// <summary>
        /// Disposes the sound bank and wave bank before the engine they were created on.
        /// </summary>
        public override void UnloadContent()
        {
            Content.Unload();
            soundBank.Dispose();
            waveBank.Dispose();
            engine.Dispose();
        }


       

        /// <summary>
        /// Only while IsActive does the timer run, the end conditions get checked, the pin get
        /// clamped and the pools move.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
           
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);


            if (IsActive)
            {
                // True whenever this runs, since time starts at 130 and only ever decreases, so
                // the countdown advances on every active update.
                if (time <= 130.0f)
                {
                    time -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                }


                // The timer is checked before lives, so if both run out in the same update the
                // score decides; e.g. time 0 with score 3000 opens stage 4 even with 0 lives.
                if (time <= 0)
                {
                    // 3000 points is, for example, 150 balloons at 20 each.
                    if (score >= 3000)
                    {
                        // The background screen is added first so the menu screen sits on top of
                        // it.
                        ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                        ScreenManager.AddScreen(new PauseMenuScreenStage4(), ControllingPlayer);
                        

                    }
                    else
                    {
                        ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                        ScreenManager.AddScreen(new PauseMenuScreenRetry3(), ControllingPlayer);
                    }

                }

                else if (lives <= 0)
                {
                    ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                    ScreenManager.AddScreen(new PauseMenuScreenRetry3(), ControllingPlayer);
                }
               // Keeps the pin inside X -140 to 80 and Y -100 to 80. HandleInput moves it 2 units
               // per key per call, so it can sit past a bound until the next active Update clamps
               // it back.
               if (pin.position.X <= -140)
                {
                    pin.position.X = -140;
                }

                if (pin.position.X >= 80)
                {
                    pin.position.X = 80;
                }

                if (pin.position.Y <= -100)
                {
                    pin.position.Y = -100;
                }

                if (pin.position.Y >= 80)
                {
                    pin.position.Y = 80;
                }
                //add your update logic here:
                UpdateBombs();
                // Each pool moves its live objects and respawns dead ones, including those a
                // collision deactivated, so a hit object reappears at its spawn line on the next
                // active update.
                UpdateBombsPurple();
                UpdateBombsGreen();
                UpdateBalloons();

                UpdatePositionMatrix();
            }

        }


        /// <summary>
        /// Throws on a null input; otherwise it either opens the pause menu or applies movement and
        /// firing and then refreshes the camera.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            


            // Look up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer.Value;

            // Indexed by the controlling player's number, so only that player's keyboard and pad
            // are read; ControllingPlayer must have a value, or reading it throws.
            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad. This requires us to keep track of
            // whether a gamepad was ever plugged in, because we don't want to pause
            // on PC if they are playing with a keyboard and have no gamepad at all!
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];

            // Pausing skips movement, collision checks and the camera update for this call.
            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                
                    ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
                
                
                
            }
            else
            {

                // Each direction is tested on its own, so two held directions move diagonally;
                // e.g. W and D together add 2 to both Y and X.
                if (keyboardState.IsKeyDown(Keys.W) || gamePadState.IsButtonDown(Buttons.LeftThumbstickUp))
                {
                    //forward:
                    pin.position.Y += 2.0f;
                }

                if (keyboardState.IsKeyDown(Keys.S) || gamePadState.IsButtonDown(Buttons.LeftThumbstickDown))
                {
                    //backwards:
                    pin.position.Y -= 2.0f;

                }

                if (keyboardState.IsKeyDown(Keys.A) || gamePadState.IsButtonDown(Buttons.LeftThumbstickLeft))
                {
                    //left:
                    pin.position.X -= 2.0f; 
                }

                if (keyboardState.IsKeyDown(Keys.D) || gamePadState.IsButtonDown(Buttons.LeftThumbstickRight))
                {
                    //right:
                    pin.position.X += 2.0f;
                }

                // Collisions are checked only while fire is held, once per call, against each pool
                // in turn. A hit marks the object dead, so it cannot score twice before it
                // respawns.
                if (keyboardState.IsKeyDown(Keys.Space) || gamePadState.IsButtonDown(Buttons.A))
                {
                    //if you're shooting - check for collision
                    collision(pin);
                    collisionBomb(pin);
                    collisionBombPurple(pin);
                    collisionBombGreen(pin);
                }
                //update camera
                UpdateCamera();
            }
        }

        /// <summary>
        /// Moves each live balloon down by its velocity and marks it dead once Y drops below -150.
        /// A dead balloon respawns in the same call with a random X on the top line and a new
        /// speed. Example: starting at Y 100 and moving 0.6 per update, it passes -150 after 417
        /// updates.
        /// </summary>
        void UpdateBalloons()
        {
            foreach (GameObject enemy in balloons)
            {
                if (enemy.alive)
                {
                    enemy.position -= enemy.velocity;
                    if (enemy.position.Y < -150)
                    {
                        enemy.alive = false;

                    }
                }
                else
                {
                    enemy.alive = true;
                    enemy.position = new Vector3(MathHelper.Lerp(swordsmanMinPosition.X, swordsmanMaxPosition.X, (float)r.NextDouble()),
                                                    MathHelper.Lerp(swordsmanMinPosition.Y, swordsmanMaxPosition.Y, (float)r.NextDouble()),
                                                    MathHelper.Lerp(swordsmanMinPosition.Z, swordsmanMaxPosition.Z, (float)r.NextDouble()));
                    enemy.velocity = new Vector3(0, MathHelper.Lerp(swordsmanMinVelocity, swordsmanMaxVelocity, (float)r.NextDouble()), 0);
                }
            }
        }




        /// <summary>
        /// Applies the same fall, cut-off and respawn rules as UpdateBalloons to the plain bomb
        /// pool, using the same spawn line and speed range.
        /// </summary>
        void UpdateBombs()
        {
            foreach (GameObject enemy in bombs)
            {
                if (enemy.alive)
                {
                    enemy.position -= enemy.velocity;
                    if (enemy.position.Y < -150)
                    {
                        enemy.alive = false;

                    }
                }
                else
                {
                    enemy.alive = true;
                    enemy.position = new Vector3(MathHelper.Lerp(swordsmanMinPosition.X, swordsmanMaxPosition.X, (float)r.NextDouble()),
                                                    MathHelper.Lerp(swordsmanMinPosition.Y, swordsmanMaxPosition.Y, (float)r.NextDouble()),
                                                    MathHelper.Lerp(swordsmanMinPosition.Z, swordsmanMaxPosition.Z, (float)r.NextDouble()));
                    enemy.velocity = new Vector3(0, MathHelper.Lerp(swordsmanMinVelocity, swordsmanMaxVelocity, (float)r.NextDouble()), 0);
                }
            }
        }

        /// <summary>
        /// Moves purple bombs upward by adding their velocity and retires them above Y 150. They
        /// respawn at Y -100 with the shared speed range, so each crosses 250 units; at 0.17 per
        /// update that takes 1471 updates.
        /// </summary>
        void UpdateBombsPurple()
        {
            foreach (GameObject enemy in bombsPurple)
            {
                if (enemy.alive)
                {
                    enemy.position += enemy.velocity;
                    if (enemy.position.Y > 150)
                    {
                        enemy.alive = false;

                    }
                }
                else
                {
                    enemy.alive = true;
                    enemy.position = new Vector3(MathHelper.Lerp(swordsmanMinPositionleft.X, swordsmanMaxPositionleft.X, (float)r.NextDouble()),
                                                    MathHelper.Lerp(swordsmanMinPositionleft.Y, swordsmanMaxPositionleft.Y, (float)r.NextDouble()),
                                                    MathHelper.Lerp(swordsmanMinPositionleft.Z, swordsmanMaxPositionleft.Z, (float)r.NextDouble()));
                    enemy.velocity = new Vector3(0, MathHelper.Lerp(swordsmanMinVelocity, swordsmanMaxVelocity, (float)r.NextDouble()), 0);
                }
            }
        }

        /// <summary>
        /// The green bomb rises from Y -100 and is retired only above Y 1000. That is 1100 units,
        /// so at 1.6 per update it takes 688 updates.
        /// </summary>
        void UpdateBombsGreen()
        {
            foreach (GameObject enemy in bombsGreen)
            {
                if (enemy.alive)
                {
                    enemy.position += enemy.velocity;
                    if (enemy.position.Y > 1000)
                    {
                        enemy.alive = false;

                    }
                }
                else
                {
                    enemy.alive = true;
                    enemy.position = new Vector3(MathHelper.Lerp(swordsmanMinPositiongreen.X, swordsmanMaxPositiongreen.X, (float)r.NextDouble()),
                                                    MathHelper.Lerp(swordsmanMinPositiongreen.Y, swordsmanMaxPositiongreen.Y, (float)r.NextDouble()),
                                                    MathHelper.Lerp(swordsmanMinPositiongreen.Z, swordsmanMaxPositiongreen.Z, (float)r.NextDouble()));
                    enemy.velocity = new Vector3(0, MathHelper.Lerp(swordsmanMinVelocitygreen, swordsmanMaxVelocitygreen, (float)r.NextDouble()), 0);
                }
            }
        }

        /// <summary>
        /// Tests the pin's sphere against each live balloon's mesh sphere, each centred on its
        /// object's position. The pin radius is set to its scale value, while each balloon's mesh
        /// radius is multiplied by its 0.5 scale. Only the first mesh's bounding sphere is used for
        /// either object.
        /// </summary>
        void collision(GameObject pin)
        {
            //get collision bounding sphere of pin

            BoundingSphere pinSphere = pin.model.Meshes[0].BoundingSphere;
            pinSphere.Center = pin.position;
            //the meshes bounding sphere is the same size as the model
            //need to scale it according to the gameObject class scale

            pinSphere.Radius = pin.scale;

            //loop through all enemies. if alive - find collision

            foreach (GameObject enemy in balloons)
            {
                // Dead balloons are skipped, so one already hit in this call is not counted again.
                if (enemy.alive)
                {
                    //get collision bounding sphere of enemy:
                    BoundingSphere enemySphere = enemy.model.Meshes[0].BoundingSphere;
                    enemySphere.Center = enemy.position;
                    enemySphere.Radius *= enemy.scale;

                    if (pinSphere.Intersects(enemySphere))
                    {
                        score += 20;

                        //if there is a collision - then deactivate enemy
                        enemy.alive = false;

                        // A new cue is fetched for each hit, so several hits in one call each play
                        // their own sound.
                        Cue cue = soundBank.GetCue("Balloon_Pop");
                        cue.Play();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same sphere test against plain bombs; each hit costs 10 points and one life.
        /// </summary>
        void collisionBomb(GameObject pin)
        {
            //get collision bounding sphere of pin

            BoundingSphere pinSphere = pin.model.Meshes[0].BoundingSphere;
            pinSphere.Center = pin.position;
            //the meshes bounding sphere is the same size as the model
            //need to scale it according to the gameObject class scale

            pinSphere.Radius = pin.scale;

            //loop through all enemies. if alive - find collision

            foreach (GameObject enemy in bombs)
            {
                if (enemy.alive)
                {
                    //get collision bounding sphere of enemy:
                    BoundingSphere enemySphere = enemy.model.Meshes[0].BoundingSphere;
                    enemySphere.Center = enemy.position;
                    enemySphere.Radius *= enemy.scale;

                    if (pinSphere.Intersects(enemySphere))
                    {
                        score -= 10;
                        lives -= 1;
                        //if there is a collision - then deactivate enemy
                        enemy.alive = false;

                        Cue cue = soundBank.GetCue("bomb");
                        cue.Play();
                    }
                }
            }
        }

        /// <summary>
        /// Hits on the green bomb add 30 points and a life, and play the same bomb cue.
        /// </summary>
        void collisionBombGreen(GameObject pin)
        {
            //get collision bounding sphere of pin

            BoundingSphere pinSphere = pin.model.Meshes[0].BoundingSphere;
            pinSphere.Center = pin.position;
            //the meshes bounding sphere is the same size as the model
            //need to scale it according to the gameObject class scale

            pinSphere.Radius = pin.scale;

            //loop through all enemies. if alive - find collision

            foreach (GameObject enemy in bombsGreen)
            {
                if (enemy.alive)
                {
                    //get collision bounding sphere of enemy:
                    BoundingSphere enemySphere = enemy.model.Meshes[0].BoundingSphere;
                    enemySphere.Center = enemy.position;
                    enemySphere.Radius *= enemy.scale;

                    if (pinSphere.Intersects(enemySphere))
                    {
                        score += 30;
                        lives += 1;
                        
                        //if there is a collision - then deactivate enemy
                        enemy.alive = false;

                        Cue cue = soundBank.GetCue("bomb");
                        cue.Play();
                    }
                }
            }
        }


        /// <summary>
        /// Purple hits cost 10 points and two lives, so lives can fall below 0 before Update checks
        /// them.
        /// </summary>
        void collisionBombPurple(GameObject pin)
        {
            //get collision bounding sphere of pin

            BoundingSphere pinSphere = pin.model.Meshes[0].BoundingSphere;
            pinSphere.Center = pin.position;
            //the meshes bounding sphere is the same size as the model
            //need to scale it according to the gameObject class scale

            pinSphere.Radius = pin.scale;

            //loop through all enemies. if alive - find collision

            foreach (GameObject enemy in bombsPurple)
            {
                if (enemy.alive)
                {
                    //get collision bounding sphere of enemy:
                    BoundingSphere enemySphere = enemy.model.Meshes[0].BoundingSphere;
                    enemySphere.Center = enemy.position;
                    enemySphere.Radius *= enemy.scale;

                    if (pinSphere.Intersects(enemySphere))
                    {
                        score -= 10;
                        lives -= 2;
                        //if there is a collision - then deactivate enemy
                        enemy.alive = false;

                        Cue cue = soundBank.GetCue("bomb");
                        cue.Play();
                    }
                }
            }
        }


       


        /// <summary>
        /// Draws in layers: the background sprite, then all live pooled models, then the HUD text,
        /// and finally the pin, which is rendered after the HUD sprites.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.Black, 0, 0);
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;



            // Stretches the background over the whole viewport, whatever its size.
            Rectangle fullscreen = new Rectangle(0, 0, ScreenManager.GraphicsDevice.Viewport.Width, ScreenManager.GraphicsDevice.Viewport.Height);
            spriteBatch.Begin();
            spriteBatch.Draw(back, fullscreen, Color.White);

           
            spriteBatch.End();
            // SpriteBatch turns the depth test off; the models need it back on.
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            

            // Dead objects are skipped. Since Update respawns them, this only hides them between a
            // hit or an exit and the next active update.
            foreach (GameObject enemy in balloons)
            {
                if (enemy.alive)
                {
                    DrawGameObject(enemy);
                }
            }

            foreach (GameObject enemy in bombs)
            {
                if (enemy.alive)
                {
                    DrawGameObject(enemy);
                }
            }

            foreach (GameObject enemy in bombsPurple)
            {
                if (enemy.alive)
                {
                    DrawGameObject(enemy);
                }
            }

            foreach (GameObject enemy in bombsGreen)
            {
                if (enemy.alive)
                {
                    DrawGameObject(enemy);
                }
            }

          
            // Each label and value uses its own Begin/End pair. The HUD column sits at the
            // viewport width minus 200, e.g. X 600 on an 800-wide viewport.
            spriteBatch.Begin();
            spriteBatch.DrawString(font, "Scores", new Vector2(fullscreen.Right - 200, scoreDrawPoint.Y), Color.Yellow);
            spriteBatch.End();

            spriteBatch.Begin();
            spriteBatch.DrawString(font, score.ToString(), new Vector2(fullscreen.Right - 200, scoreDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();





            spriteBatch.Begin();
            spriteBatch.DrawString(font, "Lifes ", new Vector2(fullscreen.Right - 200, liveDrawPoint.Y), Color.Yellow);
            spriteBatch.End();

            spriteBatch.Begin();
            spriteBatch.DrawString(font,lives.ToString(), new Vector2(fullscreen.Right - 200, liveDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();



            spriteBatch.Begin();
            spriteBatch.DrawString(font, "Level", new Vector2(fullscreen.Right - 200, stageDrawPoint.Y), Color.Yellow);
            spriteBatch.End();

            spriteBatch.Begin();
            spriteBatch.DrawString(font,stage.ToString() , new Vector2(fullscreen.Right - 200, stageDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();



            spriteBatch.Begin();
            spriteBatch.DrawString(font, "Time", new Vector2(fullscreen.Right - 200, timeDrawPoint.Y), Color.Yellow);
            spriteBatch.End();

            spriteBatch.Begin();
            spriteBatch.DrawString(font, time.ToString(), new Vector2(fullscreen.Right - 200, timeDrawPoint.Y + 25), Color.Yellow);
            spriteBatch.End();
        
            // Reset again because the HUD SpriteBatch calls change the depth state before the pin
            // is drawn.
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            // Draw the sprite model using BasicEffect.
            foreach (ModelMesh mesh in pin.model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {


                    effect.Projection = projectionMatrix;
                    effect.View = viewMatrix;
                    // The pin's world matrix applies a half turn about Y, then yaw from
                    // rotation.X, pitch from rotation.Y and roll from rotation.Z, then
                    // translation. Unlike DrawGameObject, it applies no scale matrix.
                    effect.World = Matrix.CreateRotationY(MathHelper.Pi)*Matrix.CreateFromYawPitchRoll(
                                    pin.rotation.X,
                                    pin.rotation.Y,
                                    pin.rotation.Z)*
                                    Matrix.CreateTranslation(pin.position);

                    effect.EnableDefaultLighting();
                    // Tints the pin yellow on top of the default lighting; this is set every frame
                    // along with the other effect values.
                    effect.DiffuseColor = Color.Yellow.ToVector3();
                }
                //Draw the mesh, using the effects set above.
                mesh.Draw();
                
            }
                      
            
        }
        /// <summary>
        /// Draws a pooled object with a world matrix of rotation, then uniform scale, then
        /// translation, where rotation.Y is the yaw and rotation.X the pitch. The effects are
        /// overwritten for each object because every object in a pool shares one Model.
        /// </summary>
        void DrawGameObject(GameObject gameobject)
        {
            foreach (ModelMesh mesh in gameobject.model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.World = Matrix.CreateFromYawPitchRoll(gameobject.rotation.Y,
                                                                  gameobject.rotation.X,
                                                                   gameobject.rotation.Z)
                                                                    *
                                                                   Matrix.CreateScale(gameobject.scale) *
                                                                   Matrix.CreateTranslation(gameobject.position);

                    effect.View = viewMatrix;
                    effect.Projection = projectionMatrix;
                }
                mesh.Draw();
                
            }
        }

    }
}
