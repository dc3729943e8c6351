/*
 * Declares the saved-game contract of the Google Play Games plugin: a client, the metadata each
 * saved game exposes, and the status codes its callbacks report. Every client call except Delete
 * is asynchronous and answers through a callback whose first argument is a status. ReadBinaryData,
 * CommitUpdate and Delete take an ISavedGameMetadata as input, the type that the open, select and
 * fetch calls hand back.
 */
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.SavedGame {
  [global::Il2CppDummyDll.Token(Token = "0x20002B0")]
  public interface ISavedGameClient {
    /// <summary>
    /// Opens filename and leaves any conflict to conflictCallback, with prefetchDataOnConflict
    /// passed along. completedCallback then receives the status and the opened metadata.
    /// </summary>
    [global::Il2CppDummyDll.Token(Token = "0x6001B83")]
    void OpenWithManualConflictResolution(string filename, DataSource source, bool prefetchDataOnConflict, ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

    [global::Il2CppDummyDll.Token(Token = "0x6001B82")]
    void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

    /// <summary>
    /// The bytes of the game that metadata describes arrive in completedCallback, together with the
    /// status.
    /// </summary>
    [global::Il2CppDummyDll.Token(Token = "0x6001B84")]
    void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);

    [global::Il2CppDummyDll.Token(Token = "0x6001B85")]
    void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);

    /// <summary>
    /// Writes updatedBinaryData and the changes in updateForMetadata to the game that metadata
    /// describes. The callback returns the status and the resulting metadata.
    /// </summary>
    [global::Il2CppDummyDll.Token(Token = "0x6001B86")]
    void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

    [global::Il2CppDummyDll.Token(Token = "0x6001B87")]
    void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

    /// <summary>
    /// Has no callback, so the caller gets no status back.
    /// </summary>
    [global::Il2CppDummyDll.Token(Token = "0x6001B88")]
    void Delete(ISavedGameMetadata metadata);
  }

  [global::Il2CppDummyDll.Token(Token = "0x20002B2")]
  public interface ISavedGameMetadata {
    [global::Il2CppDummyDll.Token(Token = "0x170003B7")]
    bool IsOpen { [global::Il2CppDummyDll.Token(Token = "0x6001B8B")] get; }

    [global::Il2CppDummyDll.Token(Token = "0x170003B8")]
    string Filename { [global::Il2CppDummyDll.Token(Token = "0x6001B8C")] get; }

    [global::Il2CppDummyDll.Token(Token = "0x170003B9")]
    string Description { [global::Il2CppDummyDll.Token(Token = "0x6001B8D")] get; }

    [global::Il2CppDummyDll.Token(Token = "0x170003BA")]
    string CoverImageURL { [global::Il2CppDummyDll.Token(Token = "0x6001B8E")] get; }

    [global::Il2CppDummyDll.Token(Token = "0x170003BB")]
    TimeSpan TotalTimePlayed { [global::Il2CppDummyDll.Token(Token = "0x6001B8F")] get; }

    [global::Il2CppDummyDll.Token(Token = "0x170003BC")]
    DateTime LastModifiedTimestamp { [global::Il2CppDummyDll.Token(Token = "0x6001B90")] get; }
  }

  /// <summary>
  /// Success is the only positive value and every failure is negative, so a test for a value above
  /// 0 singles out Success.
  /// </summary>
  [global::Il2CppDummyDll.Token(Token = "0x20002AD")]
  public enum SavedGameRequestStatus {
    [global::Il2CppDummyDll.Token(Token = "0x4000FC8")]
    Success = 1,

    [global::Il2CppDummyDll.Token(Token = "0x4000FC9")]
    TimeoutError = -1,

    [global::Il2CppDummyDll.Token(Token = "0x4000FCA")]
    InternalError = -2,

    [global::Il2CppDummyDll.Token(Token = "0x4000FCB")]
    AuthenticationError = -3,

    [global::Il2CppDummyDll.Token(Token = "0x4000FCC")]
    BadInputError = -4
  }
}
