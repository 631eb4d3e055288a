// Stand-in for the Prime31 plug-ins' namespace (Prime31): ProfileParsing only names it in a using
// directive, so it holds one placeholder type.
namespace Prime31
{
    public static class Placeholder { }
}
