// Stand-in for the FairyGUI kit: the scripts only name its namespace in a using.
namespace FairyGUI
{
    public class Placeholder { }
}
