using System;

namespace Qualetro {
  /// <summary>
  /// One promoted app as the promotion data gives it: its id, title, media (a video or an image, relative to the data's URL) and store link.
  /// </summary>
  [Serializable]
  public class PromotionInfo {
    public string app;

    public string title;

    public string video;

    public string image;

    public string link;
  }
}
