using AutoMapper;
using codBizNameT.Domain;
using codBizNameT.Domain.DTOs;

namespace codBizNameT.Interface.AutoMapperProfile
{
    /// <summary>
    /// Maps codBizName and codBizNameDTO both ways, so each direction needs its own map.
    /// </summary>
    public class codBizNameProfile : Profile
    {
        protected override void Configure()
        {
            _ = Mapper.CreateMap<codBizName, codBizNameDTO>();
            // Reverse map; without it, mapping a DTO back to codBizName fails.
            _ = Mapper.CreateMap<codBizNameDTO, codBizName>();
        }
    }
}
