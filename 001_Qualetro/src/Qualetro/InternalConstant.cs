namespace Qualetro
{
    public static class InternalConstant
    {
        /// <summary>
        /// Separates the elements of an array kept in one string.
        /// </summary>
        public const char SEP_ARR = '|';
    }
}
