/*
 * Names the two document sides; DocumentDto defaults to front.
 */
namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class DocumentDisposition
    {
        public static string front => "front";
        public static string back => "back";
    }
}
