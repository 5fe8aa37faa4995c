/*
 * Sixteen-bit date and time fields, in the same field order as the Win32 SYSTEMTIME structure.
 */
namespace LorbeTix.Biz
{
    public struct SystemTime
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMiliseconds;
    }
}
