using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ballbuster
{
    /// <summary>
    /// The pin, a balloon, a bomb or a cloud. The screens set these fields directly.
    /// </summary>
    class GameObject
    {
        public Model model;
        public Vector3 position;
        public Vector3 rotation;
        public Vector3 velocity;
        public float scale = 1.0f;
        // Starts false, so the first update spawns the object.
        public bool alive;
    }
}
