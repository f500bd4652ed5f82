/*
 * Implementers write their data into a SerializationInfo and receive the standard
 * StreamingContext.
 */
namespace Calretro.NetFramework
{
    public interface ISerializable
    {
        void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context);
    }
}
