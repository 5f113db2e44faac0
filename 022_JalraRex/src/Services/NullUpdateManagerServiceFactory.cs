/*
 * Factory that ignores its flag and always returns a new no-op update manager.
 */
namespace JalraRex.Services
{
    public class NullUpdateManagerServiceFactory : IUpdateManagerServiceFactory
    {
        public IUpdateManagerService Create(bool downloadBothVersions)
            => new NullUpdateManagerService();
    }
}
