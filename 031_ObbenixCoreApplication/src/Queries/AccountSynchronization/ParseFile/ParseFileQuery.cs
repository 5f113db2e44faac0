/*
 * Turns an uploaded file's bytes into a ParsingResult by making two passes over the same byte
 * array. In the first pass, a reader chosen by file name loads the bytes into a DataSet. That
 * DataSet is serialized to XML, schema included, into result.Dataset. It also serves to build a
 * default template when neither the caller nor the account repository supplies one. In the second
 * pass, a fresh stream over the bytes goes to the posting parser along with the resolved template,
 * and the mapper converts the parsed postings.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Mapping;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.Accounting.Synchronization.PostingParsing;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;
using Obbenix.Core.Common.Helpers;

namespace Obbenix.Core.Application.Queries.AccountSynchronization.ParseFile
{
  public class ParseFileQuery : IParseFileQuery
  {
    private readonly IPostingParser _postingParser;
    private readonly IParseMapper _mapper;
    private readonly IDataReaderSelector _dataReaderSelector;
    private readonly IAccountRepository _accountRepository;

    public ParseFileQuery(IPostingParser postingParser, IDataReaderSelector dataReaderSelector, IAccountRepository accountRepository, IParseMapper mapper)
    {
      _postingParser = postingParser ?? throw new ArgumentNullException(nameof(postingParser));
      _dataReaderSelector = dataReaderSelector ?? throw new ArgumentNullException(nameof(dataReaderSelector));
      _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
      _accountRepository = accountRepository ?? throw new ArgumentNullException(nameof(accountRepository));
    }

    /// <summary>
    /// The template is chosen in this order: the caller's argument, then the account's stored
    /// template, then one derived from the DataSet's own layout. result.Template carries whichever
    /// one was used.
    /// </summary>
    public async Task<ParsingResult> Parse(string accountCode, Template? template, string fileName, byte[] fileData, CancellationToken cancellationToken)
    {
      ParsingResult result = new ParsingResult();

      using (var stream = new MemoryStream(fileData))
      {
        using (var ds = _dataReaderSelector.GetFileDataReader(fileName).ReadData(stream))
        {
          using (var sw = new StringWriter())
          {
            ds.WriteXml(sw, XmlWriteMode.WriteSchema);
            result.Dataset = sw.ToString();
          }

          if (template == null)
          {
            template = await _accountRepository.GetTemplate(accountCode, cancellationToken);

            if (template == null)
            {
              template = TemplateHelper.CreateDefaultTemplateMapping(ds);
            }
          }
        }
      }

      result.Template = template;

      // The new stream over the same bytes starts at position zero, because the first stream was
      // disposed when its using block closed.
      using (var stream = new MemoryStream(fileData))
      {
        var postings = _postingParser.Parse(fileName, template, stream);
        result.Postings = _mapper.ToParsedPostings(postings);
      }

      return result;
    }
  }
}
