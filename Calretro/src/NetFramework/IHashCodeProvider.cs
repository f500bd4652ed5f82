/*
 * Lets a caller supply hash codes for objects apart from their own GetHashCode.
 */
namespace Calretro.NetFramework
{
    public interface IHashCodeProvider
    {
        int GetHashCode(object obj);
    }
}
