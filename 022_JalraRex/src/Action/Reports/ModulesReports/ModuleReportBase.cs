using Microsoft.Extensions.DependencyInjection;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// A report whose data comes from the server modules (VAT, reporting) rather than from the
    /// client database directly: the report manager hands it the service scope of the request
    /// (Initialize), and it reads its data asynchronously through the services of that scope.
    /// </summary>
    internal abstract class ModuleReportBase : TzGLReport
    {
        private IServiceScope serviceScope;

        internal void Initialize(IServiceScope scope) => serviceScope = scope;

        protected T GetRequiredService<T>() where T : notnull
        {
            if (serviceScope == null)
                throw new System.InvalidOperationException($"{GetType().Name} was not initialized with a service scope.");
            return serviceScope.ServiceProvider.GetRequiredService<T>();
        }

        /// <summary>A module report has only the asynchronous read; the synchronous one waits for it.</summary>
        internal override TzCommandError GetDataMember(TzNetClient TZ_CI) => GetDataMemberAsync(TZ_CI).AsTask().GetAwaiter().GetResult();

        protected abstract override System.Threading.Tasks.ValueTask<TzCommandError> GetDataMemberAsync(TzNetClient TZ_CI);
    }
}
