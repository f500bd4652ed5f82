/*
 * Delegate for handlers that receive only a RefreshEventArgs, with no sender argument.
 */
namespace Calretro.NetFramework
{
    public delegate void RefreshEventHandler(RefreshEventArgs e);
}
