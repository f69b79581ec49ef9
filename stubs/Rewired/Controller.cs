// Stand-in for Rewired: Controller, a type src names for a field it never uses.
namespace Rewired
{
    public abstract class Controller { }
}
