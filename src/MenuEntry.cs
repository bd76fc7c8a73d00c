using System;
using Microsoft.Xna.Framework;

namespace Ballbuster
{
    /// <summary>
    /// One line of a menu. Selecting it raises Selected with the player who chose it.
    /// </summary>
    class MenuEntry
    {
        public string Text { get; set; }

        public event EventHandler<PlayerIndexEventArgs> Selected;

        public MenuEntry(string text)
        {
            Text = text;
        }

        internal void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }
    }
}
