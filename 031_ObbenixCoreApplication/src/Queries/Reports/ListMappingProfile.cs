/*
 * Two-way map between the reports service Report and the common Report DTO, with members matched
 * by name.
 */
using AutoMapper;

using Obbenix.Core.Application.Services.Reports.DTO;

namespace Obbenix.Core.Application.Queries.Reports
{
    public class ListMappingProfile : Profile
    {
        public ListMappingProfile()
        {
            CreateMap<Report, Common.DTO.Reports.Report>().ReverseMap();
        }
    }

}
