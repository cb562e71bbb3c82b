/*
 * Supplies the SQL text for the codBizName table to a generic ADO repository base class, which
 * receives the connection string and provider name. Each override returns a parameterized
 * statement. The select, delete and update filters let a null @BizCode or @codCodeVer match any
 * value.
 */
using System;
using MyLibrary;
using Core.Repository;
using codBizNameT.Domain;
using codBizNameT.Interface.Repository;

namespace codBizNameT.Repository
{
    public class codBizNameRepository : GenericADORepository<codBizName>, IcodBizNameRepository, IDisposable 
    {
        public codBizNameRepository(String pConnectionString, String pProviderName)
            : base(pConnectionString, pProviderName)
        {
        }

        #region Overriden methods

        protected override String SelectSQL()
        {
 // Each filter reads "column = @p OR @p IS NULL", so a null parameter drops that condition. With
 // both keys null, this returns every row, ordered by BizCode and then codCodeVer.
 string strSQL = @"
SELECT TOP 100 PERCENT *
    FROM codBizName A
    WHERE 1 = 1
    --AND (A.{@Key} = @{@Key} OR {@Key} IS NULL)
	AND (A.BizCode = @BizCode OR @BizCode IS NULL)
AND (A.codCodeVer = @codCodeVer OR @codCodeVer IS NULL)

    ORDER BY  A.BizCode ,A.codCodeVer             --A.{@Key}
";
            return strSQL;
        }

        protected override String SelectAnySQL(String pSELECT, String pWHERE, String pORDER)
        {
 string strSQL = @"
SELECT TOP 100 PERCENT *
    FROM codBizName A
    WHERE 1 = 1
    ORDER BY   A.BizCode ,A.codCodeVer       
";
            // This base query has no key filter; the caller's pSELECT, pWHERE and pORDER are
            // passed to SelectExtension along with it.
            return strSQL.SelectExtension(pSELECT, pWHERE, pORDER);
        }

        protected override String InsertSQL()
        {
            string strSQL = @"
INSERT INTO codBizName
    ( codCodeVer,
BizCode,
BizName,
bizAliasNo,
bizAliasName,
bizCreateDate,
bizStopFlag,
bizStopDate
)
VALUES
    (@codCodeVer,
@BizCode,
@BizName,
@bizAliasNo,
@bizAliasName,
@bizCreateDate,
@bizStopFlag,
@bizStopDate
)
";
            return strSQL;
        }

        protected override String DeleteSQL(String pWHERE)
        {
            // If both key parameters are null, every row satisfies this statement's own filter.
            string strSQL = @"
DELETE A
    FROM codBizName A
    WHERE 1 = 1
	AND (A.BizCode = @BizCode OR @BizCode IS NULL)
AND (A.codCodeVer = @codCodeVer OR @codCodeVer IS NULL)

";
            return strSQL.DeleteSqlExtension(pWHERE);
        }

        protected override String UpdateSQL(String pSET, String pWHERE)
        {
            // The key columns are set from the same parameters that filter the rows, so a row
            // matched by non-null keys keeps its keys. A null key matches all rows and writes null
            // into that column.
            string strSQL = @"
UPDATE A
    SET codCodeVer = @codCodeVer,
BizCode = @BizCode,
BizName = @BizName,
bizAliasNo = @bizAliasNo,
bizAliasName = @bizAliasName,
bizCreateDate = @bizCreateDate,
bizStopFlag = @bizStopFlag,
bizStopDate = @bizStopDate

    FROM codBizName A
    WHERE 1 = 1
	AND (A.BizCode = @BizCode OR @BizCode IS NULL)
AND (A.codCodeVer = @codCodeVer OR @codCodeVer IS NULL)

";
            return MyLibrary.DataBaseExt.UpdateSqlExtension(strSQL,pSET, pWHERE);
          
        }


        #endregion

    }
}
