// Stand-in for DOTween's RotateMode (a package not available outside Unity): Fast takes the shortest way, FastBeyond360 turns the
// whole difference of the angles.
namespace DG.Tweening
{
    public enum RotateMode
    {
        Fast,
        FastBeyond360,
        WorldAxisAdd,
        LocalAxisAdd,
    }
}
