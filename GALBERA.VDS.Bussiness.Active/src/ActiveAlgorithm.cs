namespace GALBERA.VDS.Bussiness.Active
{
    /// <summary>
    /// The 34-sign alphabet of the activation codes (digits and letters without O and I) and the
    /// shift that confuses a code text by a random value.
    /// </summary>
    public static class ActiveAlgorithm
    {
        private const string Signs = "0123456789ABCDEFGHJKLMNPQRSTUVWXYZ";

        public static int GetNumberByChar(char c)
        {
            return Signs.IndexOf(char.ToUpper(c));
        }

        public static char GetCharByNumber(int number)
        {
            return Signs[number];
        }

        /// <summary>
        /// Shifts each sign by the random value plus its position; other characters stay.
        /// </summary>
        public static string ConfuseString(string text, int radomValue)
        {
            return Shift(text, radomValue, 1);
        }

        public static string ReConfuseString(string text, int radomValue)
        {
            return Shift(text, radomValue, -1);
        }

        private static string Shift(string text, int radomValue, int direction)
        {
            char[] chars = text.ToUpper().ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                int number = Signs.IndexOf(chars[i]);
                if (number >= 0)
                {
                    int step = direction * (radomValue + i);
                    chars[i] = Signs[((number + step) % Signs.Length + Signs.Length) % Signs.Length];
                }
            }
            return new string(chars);
        }
    }
}
