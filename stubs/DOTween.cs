// Stands in for the DOTween tween library: the namespace alone, which GameManager.cs names and calls nothing in.
namespace DG.Tweening {}
