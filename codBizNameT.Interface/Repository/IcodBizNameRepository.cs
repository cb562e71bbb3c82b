/*
 * Declares the data access contract for codBizName rows: reads by an example entity or by free
 * SELECT, WHERE and ORDER text, and writes that each return an int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using codBizNameT.Domain;

namespace codBizNameT.Interface.Repository
{
    public interface IcodBizNameRepository
    {
        IEnumerable<codBizName> SelectData(codBizName pEntity);

        IQueryable<codBizName> SelectAnyData(String pSELECT, String pWHERE, String pORDER);

        int InsertData(codBizName pEntity);

        int UpdateData(codBizName pEntity);

        int DeleteData(codBizName pEntity);
    }
}
