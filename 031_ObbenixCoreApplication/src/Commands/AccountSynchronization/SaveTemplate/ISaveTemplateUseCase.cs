namespace Obbenix.Core.Application.Commands.AccountSynchronization.SaveTemplate
{
    using System.Threading;
    using System.Threading.Tasks;
    using Obbenix.Core.Common.DTO.Accounting.Syncronization;

    /// <summary>
    /// Contract for saving a posting template against an account code.
    /// </summary>
    public interface ISaveTemplateUseCase
    {
        /// <summary>
        /// Exceutes the UC for save template.
        /// </summary>
        /// <param name="accoutnCode">The accoutn code.</param>
        /// <param name="template">The template.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task Exceute(
            string accoutnCode,
            Template template,
            CancellationToken cancellationToken);
    }
}
