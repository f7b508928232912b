// Stands in for DOTween's Ease and LoopType enums (DG.Tweening): the eases the game names, plus
// OutQuad, DOTween's default ease.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InSine,
        OutSine,
        InOutSine,
        OutQuad,
        OutCubic,
        InBack,
        OutBack
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }
}
