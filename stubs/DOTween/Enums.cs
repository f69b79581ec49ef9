// Stand-in for DOTween: the enums and callback type src uses (Ease, LoopType, RotateMode, TweenCallback).
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { OutQuad, OutExpo }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast }
}
