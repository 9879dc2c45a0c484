// Stand-in for the HOTween tweening library: GameManager imports it and uses nothing in it.
namespace Holoville.HOTween { }
