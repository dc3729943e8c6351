using System;
using Qualetro;

/// <summary>
/// The ad shown on the splash once the ads have started. It shows at once and reports its completion.
/// </summary>
public sealed class SplashManager : SingletonClass<SplashManager>
{
    public void Show(Action onCompleted)
    {
        onCompleted();
    }
}
