/*
 * AutoMapper profile that turns domain CAMT report records into the list query's Report DTO.
 */
using AutoMapper;

using Obbenix.Core.Server.Domain.CamtReports.DTO;

namespace Obbenix.Core.Application.Queries.CamtReports.List
{

    public class ListMappingProfile : Profile
    {
        public ListMappingProfile()     
        {
            // Source-side validation needs each CamtReport member accounted for, so Id is routed
            // to camtReportId explicitly and FileId is exempted.
            CreateMap<CamtReport, Common.DTO.CamtReports.Report>(MemberList.Source)
                .ForMember(r => r.camtReportId, opt => opt.MapFrom(src => src.Id))
                .ForSourceMember(r => r.FileId, opt => opt.DoNotValidate());
        }
    }

}
