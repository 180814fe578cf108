// Stand-in for the Facebook SDK for Unity: the game only writes `using Facebook.Unity;` and calls
// none of its members, so this holds just the namespace (a namespace exists in a compiled
// assembly only through a type, hence the empty FB class).
namespace Facebook.Unity
{
    public static class FB
    {
    }
}
