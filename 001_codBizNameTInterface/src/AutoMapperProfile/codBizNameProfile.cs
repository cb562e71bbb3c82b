using AutoMapper;
using codBizNameT.Domain;
using codBizNameT.Domain.DTOs;


namespace codBizNameT.Interface.AutoMapperProfile
{
    public class codBizNameProfile : Profile
    {
        protected override void Configure()
        {
            // Maps both directions so records and DTOs convert either way; each direction needs
            // its own CreateMap.
            Mapper.CreateMap<codBizName, codBizNameDTO>();

            Mapper.CreateMap<codBizNameDTO, codBizName>();
        }
    }
}
