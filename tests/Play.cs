using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

// One game at a time: each test starts its own Game1.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ballbuster.Tests
{
    /// <summary>
    /// Starts Game1 as Program does and steps it a frame at a time; input goes to the top screen
    /// through an InputState, as the screen manager hands it.
    /// </summary>
    sealed class Play : IDisposable
    {
        public readonly Game1 Game = new Game1();

        public Play()
        {
            Game.RunOneFrame();
        }

        public ScreenManager Manager
        {
            get { return Game.Components.OfType<ScreenManager>().Single(); }
        }

        public GameScreen[] Screens
        {
            get { return Manager.GetScreens(); }
        }

        public GameScreen Top
        {
            get { return Screens.Last(); }
        }

        /// <summary>
        /// Steps the game until the test holds; fails after about 20 s of game time.
        /// </summary>
        public void Until(Func<bool> test)
        {
            for (int frame = 0; !test(); frame++)
            {
                Assert.True(frame < 1200, "timed out; screens: " +
                            string.Join(", ", Screens.Select(s => s.GetType().Name)));
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// Waits for a screen of type T to be on top and taking input.
        /// </summary>
        public T OnTop<T>() where T : GameScreen
        {
            Until(() => Top is T && Top.IsActive);
            return (T)Top;
        }

        /// <summary>
        /// Play Game from the main menu, through the loading screen, to stage 1.
        /// </summary>
        public GameplayScreen PlayGame()
        {
            OnTop<MainMenuScreen>();
            Choose(0);
            Assert.IsType<LoadingScreen>(Top);
            return OnTop<GameplayScreen>();
        }

        /// <summary>
        /// From the main menu, adds the curtain and an end-of-stage menu the way a stage does
        /// when it ends, and waits for the menu.
        /// </summary>
        public T EndMenu<T>() where T : GameScreen, new()
        {
            OnTop<MainMenuScreen>();
            Manager.AddScreen(new BackgroundScreentrans(), PlayerIndex.One);
            Manager.AddScreen(new T(), PlayerIndex.One);
            return OnTop<T>();
        }

        /// <summary>
        /// A stage just begun: no score, all its lives, and its clock just started.
        /// </summary>
        public static void AtStart(GameScreen stage, int lives, float clock)
        {
            Assert.Equal(0, Get<int>(stage, "score"));
            Assert.Equal(lives, Get<int>(stage, "lives"));
            Assert.InRange(Get<float>(stage, "time"), clock - 10, clock);
        }

        /// <summary>
        /// After a frame, parks every falling object out of reach, puts the first of one kind on
        /// the pin, and presses Space.
        /// </summary>
        public void Hit(GameScreen stage, string kind)
        {
            Game.RunOneFrame();
            foreach (FieldInfo field in stage.GetType().GetFields(BindingFlags.Instance |
                                                                   BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(GameObject[]))
                    foreach (GameObject item in (GameObject[])field.GetValue(stage))
                        item.position = new Vector3(0, 1000, 0);
            }
            Get<GameObject[]>(stage, kind)[0].position = Get<GameObject>(stage, "pin").position;
            Press(Keys.Space);
        }

        /// <summary>
        /// The names of the cues the stage has played.
        /// </summary>
        public static string[] Cues(GameScreen stage)
        {
            AudioEngine engine = Get<AudioEngine>(stage, "engine");
            return Get<List<Cue>>(engine, "ActiveCues").Select(cue => cue.Name).ToArray();
        }

        /// <summary>
        /// Ends the stage's clock with the given score and waits for the menu it opens.
        /// </summary>
        public GameScreen TimeOut(GameScreen stage, int score)
        {
            Set(stage, "score", score);
            Set(stage, "time", 0.01f);
            Until(() => Top is MenuScreen);
            Assert.IsType<BackgroundScreentrans>(Screens[Screens.Length - 2]);
            return Top;
        }

        /// <summary>
        /// Keys newly down for player one, handed to the top screen.
        /// </summary>
        public void Press(params Keys[] keys)
        {
            InputState input = new InputState();
            input.CurrentKeyboardStates[0] = new KeyboardState(keys);
            Top.HandleInput(input);
        }

        /// <summary>
        /// Moves down the top menu to the entry at index and selects it.
        /// </summary>
        public void Choose(int index)
        {
            for (int i = 0; i < index; i++)
                Press(Keys.Down);
            Press(Keys.Enter);
        }

        /// <summary>
        /// Game.Dispose shuts MonoGame's sound down but leaves it marked as started, so the next
        /// game in this process would find no sound device; marking it not started lets that game
        /// start it again.
        /// </summary>
        public void Dispose()
        {
            Game.Dispose();
            FieldInfo state = typeof(SoundEffect).GetField("_systemState", BindingFlags.Static |
                                                                           BindingFlags.NonPublic);
            state.SetValue(null, Enum.ToObject(state.FieldType, 0));
        }

        public static T Get<T>(object target, string field)
        {
            return (T)Find(target.GetType(), field).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            Find(target.GetType(), field).SetValue(target, value);
        }

        static FieldInfo Find(Type type, string field)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public |
                                                      BindingFlags.NonPublic);
                if (info != null)
                    return info;
            }
            throw new MissingFieldException(field);
        }
    }
}
