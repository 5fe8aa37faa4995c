/*
 * Maps an integer enum value to a display name; each implementation supplies the text.
 */
namespace LorbeTix.Data
{
    public interface EnumNameHelper
    {
        string GetName(int enumValue);
    }
}
