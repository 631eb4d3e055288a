// Stand-in for the Facebook SDK's JSON namespace (Facebook.MiniJSON): the scripts only name it in
// a using directive, so it holds one placeholder type.
namespace Facebook.MiniJSON
{
    public static class Placeholder { }
}
