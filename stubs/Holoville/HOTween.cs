// Stand-in for the HOTween tweening library: GameController imports its namespace and uses nothing.
namespace Holoville.HOTween
{
}
