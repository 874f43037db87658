/*
 * Declares a single call, CloseApp, for a platform to implement.
 */
namespace TalleVio.Interfacce
{
    public interface INativeHelper
    {
        void CloseApp();
    }
}
