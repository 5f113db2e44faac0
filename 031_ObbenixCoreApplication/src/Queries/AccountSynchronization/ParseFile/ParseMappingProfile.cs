/*
 * AutoMapper profile that converts parser postings (IPosting) into the ParsedPosting DTO returned
 * by the file-parsing query.
 */
using AutoMapper;

using Obbenix.Core.Application.Services.Accounting.Synchronization.PostingParsing;

using ParsedPosting = Obbenix.Core.Common.DTO.Accounting.Syncronization.ParsedPosting;

namespace Obbenix.Core.Application.Queries.AccountSynchronization.ParseFile
{
    public class ParseMappingProfile : Profile
    {

        public ParseMappingProfile()
        {
            // MemberList.Source makes configuration validation require a ParsedPosting target for
            // every IPosting member.
            CreateMap<IPosting, ParsedPosting>(MemberList.Source);
        }



    }

}
