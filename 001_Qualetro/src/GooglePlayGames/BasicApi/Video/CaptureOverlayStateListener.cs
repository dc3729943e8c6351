/*
 * Declares a listener with one method that receives a VideoCaptureOverlayState value.
 */
namespace GooglePlayGames.BasicApi.Video {
  [global::Il2CppDummyDll.Token(Token = "0x20002A8")]
  public interface CaptureOverlayStateListener {
    [global::Il2CppDummyDll.Token(Token = "0x6001B68")]
    void OnCaptureOverlayStateChanged(VideoCaptureOverlayState overlayState);
  }
}
