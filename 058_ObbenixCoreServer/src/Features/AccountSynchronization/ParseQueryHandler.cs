/*
 * Handles the account synchronization ParseQuery by passing the account code, template, file name
 * and file data to the injected file-parse query and returning its parsing result as is.
 */
using MediatR;
using Obbenix.Core.Application.Queries.AccountSynchronization.ParseFile;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;
using Obbenix.Core.Messages.Accounting.Synchronization;

namespace Obbenix.Core.Server.Features.AccountSynchronization
{
    public class ParseQueryHandler : IRequestHandler<ParseQuery, ParsingResult>
    {
        private readonly IParseFileQuery _parseQuery;

        public ParseQueryHandler(IParseFileQuery parseQuery)
        {
            // A missing dependency fails when the handler is built rather than on the first
            // request.
            _parseQuery = parseQuery ?? throw new ArgumentNullException(nameof(parseQuery));
        }

        public Task<ParsingResult> Handle(ParseQuery request, CancellationToken cancellationToken)
        {
            return _parseQuery.Parse(request.AccountCode, request.Template, request.FileName, request.FileData, cancellationToken);
        }
    }
}
