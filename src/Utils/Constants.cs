/*
 * Holds the semicolon separator used between fields in Good.ToCsv lines.
 */
namespace PriceChecker.Utils
{
    public static class Constants
    {
        public const char Delimeter = ';';
    }
}
