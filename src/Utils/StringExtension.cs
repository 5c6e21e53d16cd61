namespace PriceChecker.Utils
{
    public static class StringExtension{
        public static int ToInt(this string value)
        {
            try
            {
                return int.Parse(value);
            }
            catch (System.Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// If parsing fails, a retry swaps '.' for ',' to cope with a culture that uses a decimal
        /// comma. Returns 0 when both attempts fail.
        /// </summary>
        public static double ToFloat(this string value)
        {
            try
            {
                return float.Parse(value);
            }
            catch (System.Exception)
            {
                try
                {
                    return float.Parse(value.Replace('.', ','));
                }
                catch (System.Exception)
                {
                    return 0;
                }
            }
        }
        public static bool IsFloatValue(this string value)
        {
            try
            {
                float.Parse(value);
                return true;
            }
            catch (System.Exception)
            {
                try
                {
                    float.Parse(value.Replace('.',','));
                    return true;
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the length check applies only to the "21" prefix;
        /// the zero-padded prefixes match at any length.
        /// </summary>
        public static bool IsWeightGood(this string value)
        {
            if (string.IsNullOrEmpty(value)) return false; 
            return value.Length == 13 && value.StartsWith("21") || value.StartsWith("00000000") || value.StartsWith("0000000") || value.StartsWith("0000021");
        }

        /// <summary>
        /// For a 13-digit code starting with "21", digits 7–11 are grams: "2100123012345" gives
        /// 01234, which is 1.234. The padded forms strip leading zeros first, so their offsets
        /// count from the first nonzero digit, and one too short to hold the five weight digits
        /// gives 0.
        /// </summary>
        public static double ExtractWeightGood(this string value)
        {
            if (string.IsNullOrEmpty(value)) return 0;

            if (value.Length == 13 && value.StartsWith("21"))
            {
                return value.Substring(7, 5).ToFloat()/1000;
            }
            var digits = value.TrimStart('0');
            if (value.StartsWith("00000000"))
            {
                return digits.Length < 9 ? 0 : digits.Substring(4, 5).ToFloat() / 1000;
            }
            if (value.StartsWith("0000000"))
            {
                return digits.Length < 10 ? 0 : digits.Substring(5, 5).ToFloat() / 1000;
            }
            if (value.StartsWith("0000021"))
            {
                return digits.Length < 12 ? 0 : digits.Substring(7, 5).ToFloat() / 1000;
            }

            return 0;
        }

        /// <summary>
        /// Uses the same prefix rules as ExtractWeightGood and returns the item code part; any
        /// other code, or a padded one too short to hold its item code, is returned unchanged.
        /// </summary>
        public static string ExtractGoodCode(this string value)
        {
            if (string.IsNullOrEmpty(value)) return value;

            if (value.Length == 13 && value.StartsWith("21"))
            {
                return value.Substring(2, 5);
            }
            var digits = value.TrimStart('0');
            if (value.StartsWith("00000000"))
            {
                return digits.Length < 4 ? value : digits.Substring(0, 4);
            }
            if (value.StartsWith("0000000"))
            {
                return digits.Length < 5 ? value : digits.Substring(0, 5);
            }
            if (value.StartsWith("0000021"))
            {
                return digits.Length < 7 ? value : digits.Substring(2, 5);
            }

            return value;
        }
    }
    
}
