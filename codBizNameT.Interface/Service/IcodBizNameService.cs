/*
 * Service contract with one operation, which deletes data by the keys pBizCode and pcodCodeVer.
 */
using codBizNameT.Domain;
using codBizNameT.Domain.DTOs;

namespace codBizNameT.Interface.Service
{
    public interface IcodBizNameService
    {
        int DeleteDataByKeys(string pBizCode, int pcodCodeVer);
    }
}
