/*
 * Registers AutoMapper maps between codBizName and codBizNameDTO in both directions.
 */
using AutoMapper;
using codBizNameT.Domain;
using codBizNameT.Domain.DTOs;


namespace codBizNameT.Interface.AutoMapperProfile
{
    public class codBizNameProfile : Profile
    {
        public codBizNameProfile()
        {
            CreateMap<codBizName, codBizNameDTO>();

            // The reverse direction maps DTOs back onto codBizName entities.
            CreateMap<codBizNameDTO, codBizName>();
        }
    }
}
