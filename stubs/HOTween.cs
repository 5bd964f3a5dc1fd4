// Stand-in for the HOTween tweening library, not to be had here: rampPosition names its namespace and calls nothing.
namespace Holoville.HOTween { }
