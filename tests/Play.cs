using System;
using System.Linq;
using System.Reflection;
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
        /// Waits for a screen of type T to be on top and fully on.
        /// </summary>
        public T OnTop<T>() where T : GameScreen
        {
            Until(() => Top is T && Top.ScreenState == ScreenState.Active);
            return (T)Top;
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

        public void Dispose()
        {
            Game.Dispose();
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
