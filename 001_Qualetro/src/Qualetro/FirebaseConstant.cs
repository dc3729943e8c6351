namespace Qualetro
{
    public static class FirebaseConstant
    {
        /// <summary>
        /// Cipher of the values a cloud snapshot holds: a mark character below ' ' followed by the AES text of the value.
        /// The snapshot may overwrite the mark; text that starts with no mark is plain and comes back as it is.
        /// </summary>
        public static class TPSCG
        {
            private const char MARK = (char)1;

            public static string EncryptValue(string value)
            {
                return MARK + ConvertUtil.EncryptData(value);
            }

            public static string DecryptValue(string value)
            {
                return value.Length > 0 && value[0] < ' ' ? ConvertUtil.DecryptData(value.Substring(1)) : value;
            }
        }
    }
}
