// Stand-in for SQL Server: an ADO.NET provider factory that hands each statement on to SQLite
// (Microsoft.Data.Sqlite), rewriting the few T-SQL forms of codBizNameRepository that SQLite lacks.
// It does not enlist in System.Transactions scopes; each statement commits on its own.
using System;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Stubs
{
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }

        private sealed class StandInConnection : SqliteConnection
        {
            public override SqliteCommand CreateCommand()
            {
                return new StandInCommand { Connection = this };
            }
        }

        private sealed class StandInCommand : SqliteCommand
        {
            public override String CommandText
            {
                get { return base.CommandText; }
                set { base.CommandText = ToSqlite(value); }
            }
        }

        // SELECT TOP 100 PERCENT → SELECT; DELETE A FROM t A → DELETE FROM t AS A;
        // UPDATE A SET … FROM t A → UPDATE t AS A SET ….
        private static String ToSqlite(String pSQL)
        {
            const RegexOptions _options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            String _strSQL = Regex.Replace(pSQL ?? "", @"\bSELECT\s+TOP\s+100\s+PERCENT\b", "SELECT", _options);
            _strSQL = Regex.Replace(_strSQL, @"\bDELETE\s+(\w+)\s+FROM\s+(\w+)\s+\1\b", "DELETE FROM $2 AS $1", _options);
            return Regex.Replace(_strSQL, @"\bUPDATE\s+(\w+)\s+SET\b(.*?)\bFROM\s+(\w+)\s+\1\b", "UPDATE $3 AS $1 SET$2", _options);
        }
    }
}
