namespace DvS
{
    /// <summary>
    /// A menu action: what a control runs when it is activated, selected, left or pushed left or
    /// right, and what a fade or an expand runs when it finishes. GameManager and EditorManager pass
    /// their static void() methods.
    /// </summary>
    public delegate void MenuDelegate();
}
