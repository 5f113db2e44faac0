/*
 * Registers the maps for the sync preview query: parsed postings to and from ISourcePosting,
 * stored Posting to ITargetPosting, and IResultPosting to SynchronizationPosting.
 */
using AutoMapper;

using Obbenix.Core.Application.Providers.Postings.DTO;
using Obbenix.Core.Application.Services.Accounting.Synchronization.Entities;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;

namespace Obbenix.Core.Application.Queries.AccountSynchronization.Validate
{
    public class SyncPreviewMappingProfile : Profile
    {
        public SyncPreviewMappingProfile()
        {
            CreateMap<ParsedPosting, ISourcePosting>();
            CreateMap<IResultPosting, SynchronizationPosting>();

            CreateMap<ISourcePosting, ParsedPosting>();
            // The destination is an interface, so AutoMapper builds a runtime proxy type to
            // implement it.
            CreateMap<Posting, ITargetPosting>();
        }

    }

}
