// Stand-in for UniRx.Async's PlayerLoopTiming (UniTask v1, a package not available outside Unity): where in a frame an await resumes.
namespace UniRx.Async
{
    public enum PlayerLoopTiming
    {
        Initialization = 0,
        EarlyUpdate = 1,
        FixedUpdate = 2,
        PreUpdate = 3,
        Update = 4,
        PreLateUpdate = 5,
        PostLateUpdate = 6,
    }
}
