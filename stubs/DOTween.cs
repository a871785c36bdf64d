// Stand-in for DOTween, which no registry here serves: TrainController only names its namespace.
namespace DG.Tweening{
}
