/*
 * Declares one Clone method, which returns its result as object.
 */
namespace Calretro.NetFramework
{
    public interface ICloneable
    {
        object Clone();
    }
}
