namespace Ballbuster
{
    /// <summary>
    /// Iterable state of a gamescreen.
    /// </summary>
    public enum ScreenState
    {
        /// <summary>
        /// The stages of a screen's fade in, shown, fade out cycle.
        /// </summary>
        TransitionOn,
        Active,
        TransitionOff,
        Hidden
    }
}
