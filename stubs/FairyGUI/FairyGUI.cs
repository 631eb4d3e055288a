// Stand-in for the FairyGUI UI kit's namespace (FairyGUI): the scripts only name it in a using
// directive, so it holds one placeholder type.
namespace FairyGUI
{
    public static class Placeholder { }
}
