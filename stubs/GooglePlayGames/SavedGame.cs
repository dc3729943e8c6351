// Stand-in for the Google Play Games plugin's types that the repo's copies ISavedGameClient and CaptureOverlayStateListener
// name (sign-in and cloud saves are a service that is not rebuilt): plain declarations, no member is used.
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }

    public enum VideoCaptureOverlayState
    {
        Unknown
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum ConflictResolutionStrategy
    {
        UseOriginal,
        UseUnmerged
    }

    public enum SelectUIStatus
    {
        SavedGameSelected,
        UserClosedUI
    }

    public struct SavedGameMetadataUpdate
    {
    }

    public delegate void ConflictCallback(ISavedGameMetadata original, byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
}
