// Stand-in for the OS share sheet (Android's send intent, iOS's activity view), a device service that is not rebuilt: it
// records and logs the text, subject and image file it was handed. Nothing is shown.
using UnityEngine;

public static class ShareSheet
{
    public static string text { get; private set; }

    public static string subject { get; private set; }

    public static string imagePath { get; private set; }

    public static void Show(string text, string subject, string imagePath)
    {
        ShareSheet.text = text;
        ShareSheet.subject = subject;
        ShareSheet.imagePath = imagePath;
        Debug.Log("Share: " + text + (imagePath != null ? " [" + imagePath + "]" : ""));
    }
}
