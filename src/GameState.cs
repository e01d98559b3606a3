namespace DvS
{
    /// <summary>
    /// Which part of the game GameManager runs and draws: the menus, a level, or the editor.
    /// </summary>
    public enum GameState
    {
        InMenu = 0,
        InPlay = 1,
        InEditor = 2
    }
}
