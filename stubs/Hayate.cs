// Stand-in for the outside Hayate package, not to be had here: splash names its namespace and calls nothing.
namespace Hayate { }
