/*
 * Holds one shared text constant, the prefix for player nicknames.
 */
namespace Qualetro
{
    public static class EntityConst
    {
        public const string NICK_NAME_PREFIX = "Player";
    }
}
