// Stand-in for DOTween's TweenCallback (a package not available outside Unity).
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
