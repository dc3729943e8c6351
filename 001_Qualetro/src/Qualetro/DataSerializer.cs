namespace Qualetro
{
    public static class DataSerializer
    {
        /// <summary>
        /// Settings of the obscured files the game saves.
        /// </summary>
        public static readonly ObscuredFile.Settings Config = new ObscuredFile.Settings(ConvertUtil.QUALETRO_AES_KEY);
    }
}
