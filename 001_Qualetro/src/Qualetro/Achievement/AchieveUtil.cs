namespace Qualetro.Achievement
{
    /// <summary>
    /// 実績を扱うユーティリティ.
    /// </summary>
    static public class AchieveUtil
    {
        /// <summary>
        /// 実績カテゴリ、アクション名、対象名から検索用のハッシュIDを生成する。.
        /// </summary>
        /// <param name="category">
        /// カテゴリ.
        /// </param>
        /// <param name="action">
        /// アクション.
        /// </param>
        /// <param name="name">
        /// 対象名.
        /// </param>
        /// <returns>
        /// ハッシュID.
        /// </returns>
        static public int MakeAchieveItemHash(string category, string action, string name)
        {
            var bytes = System.Text.Encoding.Unicode.GetBytes(string.Concat(category, action, name));
            var hash = System.Security.Cryptography.MD5
                .Create()
                .ComputeHash(bytes);

            return System.BitConverter.ToInt32(hash, 0);
        }
    }
}
