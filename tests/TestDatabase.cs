/*
 * Gives the service tests their setup. The static constructor runs Program.Start once before any
 * helper is used. Each NewService call builds a service on a brand new database seeded through the
 * service's own NewData. Rows are compared as "code/version" strings, so a mismatch shows both
 * content and order.
 */
using System.Collections.Generic;
using System.Linq;
using codBizNameT.Domain.DTOs;
using codBizNameT.Example;
using codBizNameT.Repository;
using codBizNameT.Service;

namespace codBizNameT.Tests
{
    // The host's part is the example's: provider and maps once, a fresh database for each service.
    internal static class TestDatabase
    {
        static TestDatabase()
        {
            Program.Start();
        }

        public static codBizNameService NewService(params codBizNameDTO[] pRows)
        {
            codBizNameService _service = new codBizNameService(new codBizNameRepository(Program.NewDatabase(), "System.Data.SqlClient"));
            foreach (codBizNameDTO _row in pRows)
            {
                // Insert results are not checked here; a failed seed surfaces later as a wrong row
                // set.
                _service.NewData(_row);
            }
            return _service;
        }

        public static codBizNameDTO Row(string pBizCode, int pcodCodeVer, string pBizName = null)
        {
            return new codBizNameDTO { BizCode = pBizCode, codCodeVer = pcodCodeVer, BizName = pBizName };
        }

        public static IEnumerable<string> Keys(IEnumerable<codBizNameDTO> pRows)
        {
            return pRows.Select(r => r.BizCode + "/" + r.codCodeVer);
        }
    }
}
