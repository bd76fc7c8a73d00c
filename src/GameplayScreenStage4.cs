/*
 * Runs one timed stage in which the player steers a pin model over falling balloons and four
 * colours of bombs, and pops whatever the pin touches while a key or button is held. HandleInput
 * moves the pin, runs the hit tests and rebuilds the camera. Update counts the clock down, clamps
 * the pin, moves and respawns every object, and opens an end menu when time or lives run out. Draw
 * paints the background, the live objects, the score panel and the pin. All of them share the
 * score, lives, time, pin and object arrays held as fields, and LoadContent must run first because
 * it fills those arrays and loads the models.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ballbuster
{
    internal class GameplayScreenStage4 : GameScreen
    {
        /// <summary>
        /// Size of the balloon array built in LoadContent.
        /// </summary>
        private const int numEnemys = 15;

        /// <summary>
        /// Hits change it by +20 for a balloon, -10 for a plain or purple bomb, +30 for green and
        /// +50 for yellow. When the clock runs out, a score of 4000 or more picks the
        /// congratulations menu instead of the retry menu.
        /// </summary>
        int score = 0;

        /// <summary>
        /// Created lazily in LoadContent and emptied in UnloadContent; the three audio objects come
        /// from the constructor and are disposed alongside it.
        /// </summary>
        ContentManager Content;
        AudioEngine engine;
        SoundBank soundBank;
        WaveBank waveBank;

        Texture2D back;
        Texture2D sidePanel;
        Texture2D frame;

        SpriteFont font;

        /// <summary>
        /// Both camera matrices are rebuilt by UpdateCamera and read by Draw and DrawGameObject.
        /// Until UpdateCamera first runs, they hold the all-zero default Matrix.
        /// </summary>
        Matrix viewMatrix;
        Matrix projectionMatrix;

        KeyboardState oldKeyState;

        /// <summary>
        /// Turns the screen's position field into a translation; Update calls this at the end of
        /// each active frame.
        /// </summary>
        public void UpdatePositionMatrix()
        {
            positionMatrix = Matrix.CreateTranslation(position.X, position.Y, position.Z);
        }

        /// <summary>
        /// The camera sits 50 up and 220 back, looking at the origin, so the z = 0 plane where
        /// every object lives is seen slightly from above. The aspect ratio comes from the live
        /// viewport, so an 800x480 viewport gives 800 / 480 ≈ 1.67.
        /// </summary>
        private void UpdateCamera()
        {
            Vector3 camPosition = new Vector3(0, 50, 220);
            Vector3 camUpVector = new Vector3(0, 1, 0);
            viewMatrix = Matrix.CreateLookAt(camPosition, new Vector3(0, 0, 0), camUpVector);
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            float aspectRatio = viewport.Width / (float)viewport.Height;
            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(
                MathHelper.ToRadians(45.0f), aspectRatio,
                .1f, 5000000000f);
        }

        /// <summary>
        /// The player's object. Update clamps it to X in -140..80 and Y in -100..80, and its first
        /// mesh's bounding sphere is the hit shape in every collision method.
        /// </summary>
        GameObject pin = new GameObject();

        /// <summary>
        /// Filled in LoadContent; each element's alive flag decides whether it is moved, hit-tested
        /// and drawn or is respawned instead.
        /// </summary>
        GameObject[] balloons;
        GameObject[] bombs;
        GameObject[] bombsPurple;
        GameObject[] bombsGreen;
        GameObject[] bombsYellow;

        Matrix positionMatrix;

        /// <summary>
        /// Lives start at 7, and any value of 0 or below opens the retry menu while time remains.
        /// Time is in seconds, starts at 150 and loses the frame's elapsed seconds each active
        /// Update.
        /// </summary>
        int lives = 7;
        int stage = 4;
        float time = 150;

        /// <summary>
        /// Only the Y of each point is used; Draw replaces X with the viewport's right edge minus
        /// 200, puts the label at Y and puts the value 25 pixels below it.
        /// </summary>
        Vector2 scoreDrawPoint = new Vector2(660, 50);
        Vector2 liveDrawPoint = new Vector2(660, 100);
        Vector2 stageDrawPoint = new Vector2(660, 150);
        Vector2 timeDrawPoint = new Vector2(660, 200);

        /// <summary>
        /// One generator feeds every spawn position and speed.
        /// </summary>
        Random r = new Random();

        /// <summary>
        /// Array sizes for the four bomb colours, used once in LoadContent.
        /// </summary>
        int numBombs = 10;
        int numBombsPurple = 10;
        int numBombsGreen = 1;
        int numBombsYellow = 2;

        Vector3 position = new Vector3(0, 0, 0);

        /// <summary>
        /// Spawn band for balloons, plain bombs and yellow bombs. Both Y values are 100, so Lerp
        /// always gives 100, while X is spread over -120..60; NextDouble 0.5 gives X = -30.
        /// </summary>
        Vector3 swordsmanMinPosition = new Vector3(-120, 100, 0);
        Vector3 swordsmanMaxPosition = new Vector3(60, 100, 0);

        /// <summary>
        /// Spawn band for purple bombs, which start at Y -100 and move upward.
        /// </summary>
        Vector3 swordsmanMinPositionleft = new Vector3(-120, -100, 0);
        Vector3 swordsmanMaxPositionleft = new Vector3(60, -100, 0);

        /// <summary>
        /// Spawn band for green bombs, which also start at Y -100 and rise, but over a narrower X
        /// range of -100..60.
        /// </summary>
        Vector3 swordsmanMinPositiongreen = new Vector3(-100, -100, 0);
        Vector3 swordsmanMaxPositiongreen = new Vector3(60, -100, 0);

        /// <summary>
        /// Lerp(0.6, 0.17, t) gives a speed between 0.17 and 0.6 units per update, with t = 0
        /// giving 0.6 and t = 1 giving 0.17. Balloons, plain bombs and purple bombs draw their
        /// speed from this range.
        /// </summary>
        float swordsmanMinVelocity = 0.6f;
        float swordsmanMaxVelocity = 0.17f;

        /// <summary>
        /// Green speeds fall between 1.17 and 1.6 units per update.
        /// </summary>
        float swordsmanMinVelocitygreen = 1.6f;
        float swordsmanMaxVelocitygreen = 1.17f;

        /// <summary>
        /// Yellow speeds fall between 2.0 and 2.5 units per update, the fastest of any object.
        /// </summary>
        float swordsmanMinVelocityyellow = 2.0f;
        float swordsmanMaxVelocityyellow = 2.5f;

        /// <summary>
        /// Sets the screen's fade-in and fade-out times and opens the audio engine and both banks
        /// from files relative to the working directory. The sound bank must exist before any
        /// collision method asks it for a cue.
        /// </summary>
        public GameplayScreenStage4()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            engine = new AudioEngine("Content/Audio/songs.xgs");
            waveBank = new WaveBank(engine, "Content/Audio/Wave Bank.xwb");
            soundBank = new SoundBank(engine, "Content/Audio/Sound Bank.xsb");
        }

        public override void LoadContent()
        {
            // Makes the ContentManager only once, so a repeated LoadContent reuses it.
            if (Content == null)
            {
                Content = new ContentManager(ScreenManager.Game.Services, "Content");
            }
            oldKeyState = Keyboard.GetState();

            font = Content.Load<SpriteFont>("font");

            back = Content.Load<Texture2D>("background");

            font = Content.Load<SpriteFont>("font");

            pin.model = Content.Load<Model>("pin");
            pin.position.X = 0;
            pin.position.Y = 0;
            pin.position.Z = 0;

            // Draw passes rotation.X, Y, Z as yaw, pitch and roll for the pin, so this value tilts
            // it by 5 radians of pitch.
            pin.rotation.Y = 5f;

            // No object is positioned here; the Update methods place any object whose alive flag
            // is false on their next pass.
            balloons = new GameObject[numEnemys];
            for (int i = 0; i < numEnemys; i++)
            {
                balloons[i] = new GameObject();
                balloons[i].model = Content.Load<Model>("baloon");
                balloons[i].scale = 0.5f;
                balloons[i].rotation = new Vector3(-0, 0, 0);
            }

            bombs = new GameObject[numBombs];
            for (int i = 0; i < numBombs; i++)
            {
                bombs[i] = new GameObject();
                bombs[i].model = Content.Load<Model>("bomb");
                bombs[i].scale = 0.5f;
                bombs[i].rotation = new Vector3(-0, 0, 0);
            }

            bombsPurple = new GameObject[numBombsPurple];
            for (int i = 0; i < numBombsPurple; i++)
            {
                bombsPurple[i] = new GameObject();
                bombsPurple[i].model = Content.Load<Model>("bombpurple");
                bombsPurple[i].scale = 0.5f;
                bombsPurple[i].rotation = new Vector3(-0, 0, 0);
            }

            bombsGreen = new GameObject[numBombsGreen];
            for (int i = 0; i < numBombsGreen; i++)
            {
                bombsGreen[i] = new GameObject();
                bombsGreen[i].model = Content.Load<Model>("bombgreen");
                bombsGreen[i].scale = 0.5f;
                bombsGreen[i].rotation = new Vector3(-0, 0, 0);
            }

            bombsYellow = new GameObject[numBombsYellow];
            for (int i = 0; i < numBombsYellow; i++)
            {
                bombsYellow[i] = new GameObject();
                bombsYellow[i].model = Content.Load<Model>("bombyellow");
                bombsYellow[i].scale = 0.5f;
                bombsYellow[i].rotation = new Vector3(-0, 0, 0);
            }

            System.Threading.Thread.Sleep(5000);
            // Resets the game clock so the time spent loading is not reported as one huge elapsed
            // interval, which would otherwise come straight off the stage timer on the first
            // Update.
            ScreenManager.Game.ResetElapsedTime();
        }

        /// <summary>
        /// Releases the loaded content, then both banks, and then the engine they were created
        /// from.
        /// </summary>
        public override void UnloadContent()
        {
            Content.Unload();
            soundBank.Dispose();
            waveBank.Dispose();
            engine.Dispose();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Lets the base screen update its transition state before IsActive is read.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // All game logic is skipped while IsActive is false, so the clock and every object
            // freeze then.
            if (IsActive)
            {
                // Time starts at 150, so this holds from the first frame; at 60 updates a second,
                // each one subtracts about 0.0167.
                if (time <= 150)
                {
                    time -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                // Nothing stops the timer once this holds; the end menu added here takes the
                // focus, and the lives check below runs only while time remains.
                if (time <= 0)
                {
                    // Both outcomes add a background screen first and then the menu on top of it.
                    if (score >= 4000)
                    {
                        ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                        ScreenManager.AddScreen(new PauseMenuScreenStageCongrats(), ControllingPlayer);
                    }
                    else
                    {
                        ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                        ScreenManager.AddScreen(new PauseMenuScreenRetry4(), ControllingPlayer);
                    }
                }

                else if (lives <= 0)
                {
                    ScreenManager.AddScreen(new BackgroundScreentrans(), ControllingPlayer);
                    ScreenManager.AddScreen(new PauseMenuScreenRetry4(), ControllingPlayer);
                }

                // HandleInput moves the pin 2 units per call, so a pin at X 79 pressed right
                // reaches 81 and is pulled back to 80 here on the next Update.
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

                // Each of these methods moves every live object once and respawns each one found
                // dead, including those popped by the hit tests in HandleInput.
                UpdateBombs();
                UpdateBombsPurple();
                UpdateBombsGreen();
                UpdateBombsYellow();
                UpdateBalloons();
                UpdatePositionMatrix();
            }
        }

        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            // Needs ControllingPlayer to hold a value; reading Value from an empty nullable
            // throws.
            int playerIndex = (int)ControllingPlayer.Value;

            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

            // True only on the first state read after a pad that was connected reports itself
            // disconnected.
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];

            // The pause screen is added, but this call still goes on to apply movement and hit
            // tests.
            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            }

            // Each direction is tested on its own, so two keys move the pin diagonally and
            // opposite keys cancel out.
            if (keyboardState.IsKeyDown(Keys.W) || gamePadState.IsButtonDown(Buttons.DPadUp))
            {
                pin.position.Y += 2f;
            }
            if (keyboardState.IsKeyDown(Keys.S) || gamePadState.IsButtonDown(Buttons.DPadDown))
            {
                pin.position.Y -= 2f;
            }
            if (keyboardState.IsKeyDown(Keys.A) || gamePadState.IsButtonDown(Buttons.DPadLeft))
            {
                pin.position.X -= 2f;
            }
            if (keyboardState.IsKeyDown(Keys.D) || gamePadState.IsButtonDown(Buttons.DPadRight))
            {
                pin.position.X += 2f;
            }

            // The hit tests run on every call while the key or button is held. A hit object is
            // marked dead at once, so it scores only once until it respawns.
            if (keyboardState.IsKeyDown(Keys.Space) || gamePadState.IsButtonDown(Buttons.A))
            {
                collision(pin);
                collisionBomb(pin);
                collisionBombPurple(pin);
                collisionBombGreen(pin);
                collisionBombYellow(pin);
            }

            // Rebuilt on every input call so a changed viewport size reaches the projection.
            UpdateCamera();
        }

        /// <summary>
        /// Live balloons fall because the positive Y velocity is subtracted; one that passes below
        /// -150 is marked dead and respawns at Y 100 on the next call. A speed of 0.4 takes (100 +
        /// 150) / 0.4 = 625 updates to cross that span.
        /// </summary>
        private void UpdateBalloons()
        {
            foreach (GameObject balloon in balloons)
            {
                if (balloon.alive)
                {
                    balloon.position -= balloon.velocity;

                    if (balloon.position.Y < -150)
                    {
                        balloon.alive = false;
                    }
                }
                else
                {
                    balloon.alive = true;
                    balloon.position = new Vector3(
                        MathHelper.Lerp(swordsmanMinPosition.X,
                        swordsmanMaxPosition.X, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPosition.Y,
                        swordsmanMaxPosition.Y, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPosition.Z,
                        swordsmanMaxPosition.Z, (float)r.NextDouble()));

                    balloon.velocity = new Vector3(0, MathHelper.Lerp(
                        swordsmanMinVelocity, swordsmanMaxVelocity, (float)r.NextDouble()), 0);
                }
            }
        }

        /// <summary>
        /// Same fall and respawn cycle as the balloons, with the same spawn band and speed range.
        /// </summary>
        private void UpdateBombs()
        {
            foreach (GameObject swordsman in bombs)
            {
                if (swordsman.alive)
                {
                    swordsman.position -= swordsman.velocity;

                    if (swordsman.position.Y < -150)
                    {
                        swordsman.alive = false;
                    }
                }
                else
                {
                    swordsman.alive = true;
                    swordsman.position = new Vector3(
                        MathHelper.Lerp(swordsmanMinPosition.X,
                        swordsmanMaxPosition.X, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPosition.Y,
                        swordsmanMaxPosition.Y, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPosition.Z,
                        swordsmanMaxPosition.Z, (float)r.NextDouble()));

                    swordsman.velocity = new Vector3(0, MathHelper.Lerp(
                        swordsmanMinVelocity, swordsmanMaxVelocity, (float)r.NextDouble()), 0);
                }
            }
        }

        /// <summary>
        /// Same band as the balloons but faster; at 2.5 units per update, the 250-unit drop takes
        /// 100 updates.
        /// </summary>
        private void UpdateBombsYellow()
        {
            foreach (GameObject swordsman in bombsYellow)
            {
                if (swordsman.alive)
                {
                    swordsman.position -= swordsman.velocity;

                    if (swordsman.position.Y < -150)
                    {
                        swordsman.alive = false;
                    }
                }
                else
                {
                    swordsman.alive = true;
                    swordsman.position = new Vector3(
                        MathHelper.Lerp(swordsmanMinPosition.X,
                        swordsmanMaxPosition.X, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPosition.Y,
                        swordsmanMaxPosition.Y, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPosition.Z,
                        swordsmanMaxPosition.Z, (float)r.NextDouble()));

                    swordsman.velocity = new Vector3(0, MathHelper.Lerp(
                        swordsmanMinVelocityyellow, swordsmanMaxVelocityyellow, (float)r.NextDouble()), 0);
                }
            }
        }

        /// <summary>
        /// Purple bombs rise instead: velocity is added, and they die above Y 150, so one spawned
        /// at -100 with speed 0.5 lives 500 updates.
        /// </summary>
        private void UpdateBombsPurple()
        {
            foreach (GameObject swordsman in bombsPurple)
            {
                if (swordsman.alive)
                {
                    swordsman.position += swordsman.velocity;

                    if (swordsman.position.Y > 150)
                    {
                        swordsman.alive = false;
                    }
                }
                else
                {
                    swordsman.alive = true;
                    swordsman.position = new Vector3(
                        MathHelper.Lerp(swordsmanMinPositionleft.X,
                        swordsmanMaxPositionleft.X, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPositionleft.Y,
                        swordsmanMaxPositionleft.Y, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPositionleft.Z,
                        swordsmanMaxPositionleft.Z, (float)r.NextDouble()));

                    swordsman.velocity = new Vector3(0, MathHelper.Lerp(
                        swordsmanMinVelocity, swordsmanMaxVelocity, (float)r.NextDouble()), 0);
                }
            }
        }

        /// <summary>
        /// Green bombs rise from -100 and are not marked dead until Y passes 1000; at 1.6 units per
        /// update, that takes 1100 / 1.6 ≈ 688 updates before a respawn.
        /// </summary>
        private void UpdateBombsGreen()
        {
            foreach (GameObject swordsman in bombsGreen)
            {
                if (swordsman.alive)
                {
                    swordsman.position += swordsman.velocity;

                    if (swordsman.position.Y > 1000)
                    {
                        swordsman.alive = false;
                    }
                }
                else
                {
                    swordsman.alive = true;
                    swordsman.position = new Vector3(
                        MathHelper.Lerp(swordsmanMinPositiongreen.X,
                        swordsmanMaxPositiongreen.X, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPositiongreen.Y,
                        swordsmanMaxPositiongreen.Y, (float)r.NextDouble()),
                        MathHelper.Lerp(swordsmanMinPositiongreen.Z,
                        swordsmanMaxPositiongreen.Z, (float)r.NextDouble()));

                    swordsman.velocity = new Vector3(0, MathHelper.Lerp(
                        swordsmanMinVelocitygreen, swordsmanMaxVelocitygreen, (float)r.NextDouble()), 0);
                }
            }
        }

        /// <summary>
        /// BoundingSphere is a struct, so editing these copies leaves the meshes' own spheres
        /// untouched. The pin's radius is set to its scale outright, while each balloon's mesh
        /// radius is multiplied by its scale of 0.5. Both models need at least one mesh.
        /// </summary>
        private void collision(GameObject pin)
        {
            BoundingSphere ball1;

            ball1 = pin.model.Meshes[0].BoundingSphere;
            ball1.Center = pin.position;
            ball1.Radius = pin.scale;

            foreach (GameObject balloon in balloons)
            {
                if (balloon.alive)
                {
                    BoundingSphere ball2;

                    ball2 = balloon.model.Meshes[0].BoundingSphere;
                    ball2.Center = balloon.position;
                    ball2.Radius = ball2.Radius * balloon.scale;
                    if (ball1.Intersects(ball2))
                    {
                        // A hit scores 20, removes the balloon until its next respawn and plays
                        // the pop cue.
                        score += 20;
                        balloon.alive = false;
                        Cue cue = soundBank.GetCue("Balloon_Pop");
                        cue.Play();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same sphere test as collision, but against the plain bombs; each hit costs 10
        /// points and one life.
        /// </summary>
        private void collisionBomb(GameObject pin)
        {
            BoundingSphere ball1;

            ball1 = pin.model.Meshes[0].BoundingSphere;
            ball1.Center = pin.position;
            ball1.Radius = pin.scale;

            foreach (GameObject swordsman in bombs)
            {
                if (swordsman.alive)
                {
                    BoundingSphere ball2;

                    ball2 = swordsman.model.Meshes[0].BoundingSphere;
                    ball2.Center = swordsman.position;
                    ball2.Radius = ball2.Radius * swordsman.scale;
                    if (ball1.Intersects(ball2))
                    {
                        score -= 10;
                        lives -= 1;
                        swordsman.alive = false;
                        Cue cue = soundBank.GetCue("bomb");
                        cue.Play();
                    }
                }
            }
        }

        /// <summary>
        /// Green hits reward the player with 30 points and one extra life.
        /// </summary>
        private void collisionBombGreen(GameObject pin)
        {
            BoundingSphere ball1;

            ball1 = pin.model.Meshes[0].BoundingSphere;
            ball1.Center = pin.position;
            ball1.Radius = pin.scale;

            foreach (GameObject swordsman in bombsGreen)
            {
                if (swordsman.alive)
                {
                    BoundingSphere ball2;

                    ball2 = swordsman.model.Meshes[0].BoundingSphere;
                    ball2.Center = swordsman.position;
                    ball2.Radius = ball2.Radius * swordsman.scale;
                    if (ball1.Intersects(ball2))
                    {
                        score += 30;
                        lives += 1;
                        swordsman.alive = false;
                        Cue cue = soundBank.GetCue("bomb");
                        cue.Play();
                    }
                }
            }
        }

        /// <summary>
        /// Purple hits cost 10 points and two lives, so a player with 1 life left drops to -1, and
        /// the next Update opens the retry menu if time remains.
        /// </summary>
        private void collisionBombPurple(GameObject pin)
        {
            BoundingSphere ball1;

            ball1 = pin.model.Meshes[0].BoundingSphere;
            ball1.Center = pin.position;
            ball1.Radius = pin.scale;

            foreach (GameObject swordsman in bombsPurple)
            {
                if (swordsman.alive)
                {
                    BoundingSphere ball2;

                    ball2 = swordsman.model.Meshes[0].BoundingSphere;
                    ball2.Center = swordsman.position;
                    ball2.Radius = ball2.Radius * swordsman.scale;
                    if (ball1.Intersects(ball2))
                    {
                        score -= 10;
                        lives -= 2;
                        swordsman.alive = false;
                        Cue cue = soundBank.GetCue("bomb");
                        cue.Play();
                    }
                }
            }
        }

        /// <summary>
        /// Yellow hits give 50 points and leave lives unchanged.
        /// </summary>
        private void collisionBombYellow(GameObject pin)
        {
            BoundingSphere ball1;

            ball1 = pin.model.Meshes[0].BoundingSphere;
            ball1.Center = pin.position;
            ball1.Radius = pin.scale;

            foreach (GameObject swordsman in bombsYellow)
            {
                if (swordsman.alive)
                {
                    BoundingSphere ball2;

                    ball2 = swordsman.model.Meshes[0].BoundingSphere;
                    ball2.Center = swordsman.position;
                    ball2.Radius = ball2.Radius * swordsman.scale;
                    if (ball1.Intersects(ball2))
                    {
                        score += 50;
                        swordsman.alive = false;
                        Cue cue = soundBank.GetCue("bomb");
                        cue.Play();
                    }
                }
            }
        }

        private void collisionBombRadius(GameObject pin)
        {
            BoundingSphere ball1;

            ball1 = pin.model.Meshes[0].BoundingSphere;
            ball1.Center = pin.position;
            ball1.Radius = 2;

            foreach (GameObject swordsman in bombsYellow)
            {
                if (swordsman.alive)
                {
                    BoundingSphere ball2;

                    ball2 = swordsman.model.Meshes[0].BoundingSphere;
                    ball2.Center = swordsman.position;
                    ball2.Radius = ball2.Radius * 2;
                    if (ball1.Intersects(ball2))
                    {
                        score += 20;
                        swordsman.alive = false;
                        Cue cue = soundBank.GetCue("bomb");
                        cue.Play();
                    }
                }
            }
        }

        /// <summary>
        /// Paint order is: clear, stretch the background over the whole viewport, draw the live
        /// objects, draw the HUD, and draw the pin last. The HUD is drawn with one Begin/End pair
        /// per string.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.Black, 0, 0);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // Gives the background its stretch rectangle and the HUD its right edge; an
            // 800-pixel-wide viewport puts the text at X 600.
            Rectangle viewportRect = new Rectangle(0, 0, ScreenManager.GraphicsDevice.Viewport.Width,
                ScreenManager.GraphicsDevice.Viewport.Height);

            spriteBatch.Begin();
            spriteBatch.Draw(back, viewportRect, Color.White);
            spriteBatch.End();
            // SpriteBatch turns the depth test off; the models need it back on.
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            foreach (GameObject balloon in balloons)
            {
                if (balloon.alive)
                {
                    DrawGameObject(balloon);
                }
            }

            foreach (GameObject swordsman in bombs)
            {
                if (swordsman.alive)
                {
                    DrawGameObject(swordsman);
                }
            }

            foreach (GameObject swordsman in bombsPurple)
            {
                if (swordsman.alive)
                {
                    DrawGameObject(swordsman);
                }
            }

            foreach (GameObject swordsman in bombsGreen)
            {
                if (swordsman.alive)
                {
                    DrawGameObject(swordsman);
                }
            }

            foreach (GameObject swordsman in bombsYellow)
            {
                if (swordsman.alive)
                {
                    DrawGameObject(swordsman);
                }
            }

            spriteBatch.Begin();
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

            // Restored again because the HUD sprite batches above changed it before the pin is
            // drawn.
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            foreach (ModelMesh mesh in pin.model.Meshes)
            {
                foreach (BasicEffect effects in mesh.Effects)
                {
                    effects.Projection = projectionMatrix;
                    effects.View = viewMatrix;
                    // The pin is turned half a revolution about Y, then rotated by its yaw, pitch
                    // and roll, then moved to its position, with no scaling.
                    effects.World = Matrix.CreateRotationY(MathHelper.Pi) * Matrix.CreateFromYawPitchRoll(
                        pin.rotation.X, pin.rotation.Y, pin.rotation.Z) *
                        Matrix.CreateTranslation(pin.position);
                    effects.EnableDefaultLighting();
                    // Set on the pin's effects each frame, so the pin always renders with a yellow
                    // diffuse colour.
                    effects.DiffuseColor = Color.Yellow.ToVector3();
                }
                mesh.Draw();
            }

        }

        /// <summary>
        /// Unlike the pin, this passes rotation.Y as yaw and rotation.X as pitch, and it applies
        /// rotation, then the object's scale, then its position. The view and projection come from
        /// the last UpdateCamera call.
        /// </summary>
        private void DrawGameObject(GameObject gameobject)
        {
            foreach (ModelMesh mesh in gameobject.model.Meshes)
            {
                foreach (BasicEffect effects in mesh.Effects)
                {
                    effects.EnableDefaultLighting();
                    effects.World = Matrix.CreateFromYawPitchRoll(gameobject.rotation.Y,
                        gameobject.rotation.X, gameobject.rotation.Z) *
                        Matrix.CreateScale(gameobject.scale) *
                        Matrix.CreateTranslation(gameobject.position);
                    effects.View = viewMatrix;
                    effects.Projection = projectionMatrix;
                }
                mesh.Draw();
            }
        }
    }
}
