// Replacement for MyLibrary.DataBaseExt of the maker's shared framework, which is not part of this
// program: fills extra SELECT, SET, WHERE and ORDER BY parts into a statement; empty parts leave it as it is.
using System;
using System.Text.RegularExpressions;

namespace MyLibrary
{
    public static class DataBaseExt
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase;

        public static String SelectExtension(this String pSQL, String pSELECT, String pWHERE, String pORDER)
        {
            String _strSQL = pSQL;
            if (!String.IsNullOrEmpty(pSELECT))
            {
                _strSQL = Regex.Replace(_strSQL, @"(?<=\bSELECT\s+(?:TOP\s+\d+\s+PERCENT\s+)?)\S[\s\S]*?(?=\s+FROM\b)", pSELECT, Options);
            }
            if (!String.IsNullOrEmpty(pORDER))
            {
                _strSQL = Regex.Replace(_strSQL, @"(?<=\bORDER\s+BY\s)[\s\S]*$", pORDER, Options);
            }
            return AddWhere(_strSQL, pWHERE);
        }

        public static String DeleteSqlExtension(this String pSQL, String pWHERE)
        {
            return AddWhere(pSQL, pWHERE);
        }

        public static String UpdateSqlExtension(String pSQL, String pSET, String pWHERE)
        {
            String _strSQL = pSQL;
            if (!String.IsNullOrEmpty(pSET))
            {
                _strSQL = Regex.Replace(_strSQL, @"(?<=\bSET\s)[\s\S]*?(?=\s+FROM\b)", pSET, Options);
            }
            return AddWhere(_strSQL, pWHERE);
        }

        // The conditions go after the statement's own WHERE conditions, before any ORDER BY.
        private static String AddWhere(String pSQL, String pWHERE)
        {
            if (String.IsNullOrEmpty(pWHERE))
            {
                return pSQL;
            }
            Match _order = Regex.Match(pSQL, @"\bORDER\s+BY\b", Options);
            return pSQL.Insert(_order.Success ? _order.Index : pSQL.Length, Environment.NewLine + pWHERE + Environment.NewLine);
        }
    }
}
