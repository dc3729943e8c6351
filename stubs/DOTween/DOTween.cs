// Stand-in for DOTween's DOTween class (a package not available outside Unity): creates sequences.
namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();
    }
}
