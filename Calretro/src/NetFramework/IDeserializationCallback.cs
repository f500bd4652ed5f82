/*
 * Internal single-method contract, whose implementers receive a sender through OnDeserialization.
 */
namespace Calretro.NetFramework
{
    internal interface IDeserializationCallback
    {
        void OnDeserialization(object sender);
    }
}
