// Stand-in for the EasyMobile plugin (native share): the scripts import the namespace but use nothing from it.
namespace EasyMobile
{
    // A namespace is only seen through a type in it.
    internal static class EasyMobileNamespace { }
}
