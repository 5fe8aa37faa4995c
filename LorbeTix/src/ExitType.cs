/*
 * Three exit outcomes, with Cancel as the default value 0, then SaveAndExit and Exit.
 */
namespace LorbeTix
{
    public enum ExitType
    {
        Cancel = 0,
        SaveAndExit = 1,
        Exit = 2
    }
}
