namespace Ballbuster
{
    /// <summary>
    /// The controls page: the same Back entry and Esc confirmation as How To Play, over
    /// ControlBackgroundScreen.
    /// </summary>
    class ControlScreen : Howtoplay
    {
    }

    /// <summary>
    /// The how-to-play backdrop with the controls texture instead.
    /// </summary>
    class ControlBackgroundScreen : HowtoplayBackgroundScreen
    {
        public ControlBackgroundScreen()
        {
            textureName = "controls";
        }
    }
}
