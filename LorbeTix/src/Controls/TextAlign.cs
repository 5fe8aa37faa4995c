/*
 * Horizontal text alignment choices, with Center last as value 2.
 */
namespace LorbeTix.Controls
{
    public enum TextAlign
    {
        Left = 0,
        Right = 1,
        Center = 2
    }
}
