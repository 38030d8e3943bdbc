// Stand-in for DOTween (a Unity asset-store package): the game scripts only import its namespace.
namespace DG.Tweening
{
}
