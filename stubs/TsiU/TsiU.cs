// Stand-in for the TsiU library: the namespace is only named in a using (IAPManager.cs), so one
// placeholder type.
namespace TsiU
{
    public class Placeholder
    {
    }
}
