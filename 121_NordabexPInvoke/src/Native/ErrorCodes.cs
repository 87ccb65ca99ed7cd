/*
 * Win32 status codes that NetHttpApi converts with ToUInt32 and compares against native HTTP
 * configuration results.
 */
namespace Nordabex.PInvoke.Native
{
    public static class ErrorCodes
    {
        public const int NoError = 0;
        public const int InsufficientBuffer = 122; // ERROR_INSUFFICIENT_BUFFER
        public const int AlreadyExists = 183; // ERROR_ALREADY_EXISTS
    }
}
