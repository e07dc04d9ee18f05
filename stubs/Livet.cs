// Stand-in for Livet (not served by the registry): the base class of the view models, with only what the code uses of it.
namespace Livet
{
    public class ViewModel
    {
    }
}
