/*
 * Provides create, update, delete and query operations for codBizName records on top of an
 * injected repository, converting between the entity and codBizNameDTO with AutoMapper's static
 * Mapper, so maps between those two types must be configured before any call. Inserts and updates
 * run inside a TransactionScope and validate the DTO with CheckDataBeforeSave before mapping, so a
 * failed check throws before the repository is touched. Paged searches build a SQL filter string
 * from a dictionary of search values, check the caller's ORDER BY text against a pattern, then
 * count and page the repository's IQueryable. Key lookups, updates and deletes identify a row by
 * the BizCode plus codCodeVer pair.
 */
using AutoMapper;
using codBizNameT.Domain;
using codBizNameT.Domain.DTOs;
using codBizNameT.Interface.Repository;
using codBizNameT.Interface.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;

namespace codBizNameT.Service
{
    public class codBizNameService : IcodBizNameService
    {

        /// <summary>
        /// Set once in the constructor; every read and write in this service goes through this
        /// repository.
        /// </summary>
        private IcodBizNameRepository _codBizNameRepository;

        public codBizNameService(IcodBizNameRepository codBizNameRepository)
        {
            this._codBizNameRepository = codBizNameRepository;
        }

        /// <summary>
        /// 新增資料
        /// </summary>
        /// <param name="pDataModel">傳入的DTO</param>
        /// <returns>影響筆數</returns>
        public int NewData(codBizNameDTO pDataModel)
        {
            // Insert and checks share one transaction, so the insert only commits if the scope
            // reaches Complete.
            using (TransactionScope ts = new TransactionScope())
            {
                Int32 _iResult = 0;
                try
                {
                    // A null DTO is not an error here: nothing is written and the method returns 0
                    // after completing the scope.
                    if (pDataModel != null)
                    {
                        CheckDataBeforeSave(pDataModel);

                        codBizName _codBizName = Mapper.Map<codBizName>(pDataModel);

                        _iResult += _codBizNameRepository.InsertData(_codBizName);

                        CheckDataAfterSave(pDataModel);
                    }

                    // Leaving the using block without this call, for example after an exception
                    // from the validation or the insert, rolls the transaction back.
                    ts.Complete();
                }
                catch (Exception)
                {
                    throw;
                }

                return _iResult;
            }
        }

        /// <summary>
        /// 更新資料
        /// </summary>
        /// <param name="pDataModel">傳入的DTO</param>
        /// <returns>影響筆數</returns>
        public int EditData(codBizNameDTO pDataModel, string pBizCodeOld, Int32 pcodCodeVerOld)
        {
            // The old key pair locates the stored row, which allows the DTO to carry changed key
            // values.
            using (TransactionScope ts = new TransactionScope())
            {
                Int32 _iResult = 0;
                try
                {
                    if (string.IsNullOrEmpty(pBizCodeOld))
                    {
                        throw new ArgumentNullException("pBizCodeOld");
                    }

                    if (string.IsNullOrEmpty(pcodCodeVerOld.ToString()))
                    {
                        throw new ArgumentNullException("pcodCodeVerOld");
                    }

                    // Reads the current row by the old keys; FirstOrDefault yields null when no
                    // row matches, so only the first match is updated.
                    codBizName _codBizName = this._codBizNameRepository.SelectData(new codBizName
                    {
                        BizCode = pBizCodeOld,
                        codCodeVer = pcodCodeVerOld
                    }).FirstOrDefault();

                    // If either the DTO is null or no stored row was found, nothing is updated and
                    // the method returns 0 instead of throwing.
                    if (pDataModel != null && _codBizName != null)
                    {
                        CheckDataBeforeSave(pDataModel);

                        // Copies the DTO values onto the loaded entity instance rather than
                        // creating a new one, so UpdateData receives the row as read plus the new
                        // values.
                        Mapper.Map(pDataModel, _codBizName);

                        _iResult += this._codBizNameRepository.UpdateData(_codBizName);

                        CheckDataAfterSave(pDataModel);
                    }

                    ts.Complete();
                }
                catch (Exception)
                {
                    throw;
                }

                return _iResult;
            }
        }

        /// <summary>
        /// 儲存前檢查
        /// </summary>
        /// <param name="pDataModel">傳入的DTO</param>
        public void CheckDataBeforeSave(codBizNameDTO pDataModel)
        {
            // With the default TransactionScope option this joins the caller's ambient transaction
            // when there is one; throwing below without Complete dooms that outer transaction too.
            using (TransactionScope ts = new TransactionScope())
            {

                try
                {
                    string _sMessage = string.Empty;
                    Int32 _iNo = 1;

                    // A null or empty BizCode both get the message below.
                    if (string.IsNullOrEmpty(pDataModel.BizCode))
                    {
                        // Each failed rule appends a numbered line, prefixed by a newline only
                        // when a message already exists, e.g. a missing BizCode gives "1.
                        // BizCode不得為空！".
                        _sMessage = _sMessage + (!string.IsNullOrEmpty(_sMessage) ? Environment.NewLine : string.Empty) + string.Format("{0}. BizCode不得為空！", _iNo.ToString());
                        _iNo++;
                    }

                    if (string.IsNullOrEmpty(pDataModel.codCodeVer.ToString()))
                    {
                        _sMessage = _sMessage + (!string.IsNullOrEmpty(_sMessage) ? Environment.NewLine : string.Empty) + string.Format("{0}. codCodeVer不得為空！", _iNo.ToString());
                        _iNo++;
                    }

                    // All collected messages are thrown together as one Exception, so the caller
                    // sees every failed rule at once.
                    if (!string.IsNullOrEmpty(_sMessage))
                    {
                        throw new Exception(_sMessage);
                    }

                    ts.Complete();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 儲存後檢查
        /// </summary>
        /// <param name="pDataModel">傳入的DTO</param>
        public void CheckDataAfterSave(codBizNameDTO pDataModel)
        {
        }

        /// <summary>
        /// 資料庫查詢所有資料
        /// </summary>
        /// <param name="pSearchValue">搜尋條件</param>
        /// <param name="pORDER">排序</param>
        /// <param name="pPageIndex">頁數</param>
        /// <param name="pPageSize">顯示大小</param>
        /// <param name="pTotalCount">總筆數</param>
        public IEnumerable<codBizNameDTO> SelectDataWithSearchByPage(Dictionary<String, String> pSearchValue, string pORDER, Int32 pPageIndex, Int32 pPageSize, out Int32 pTotalCount)
        {
            // Built before the order check, from the fixed set of known keys only; other
            // dictionary keys are ignored.
            string _strSQLFilter = GetSearchFilterSQL(pSearchValue);

            // The order text is passed into the query as raw SQL, so it must pass the pattern
            // check first; null or empty is allowed.
            if (!IsValidOrderClause(pORDER))
            {
                throw new ArgumentException("pORDER");
            }

            IQueryable<codBizName> _codBizName = this._codBizNameRepository.SelectAnyData("", _strSQLFilter, pORDER);

            // The total is counted on the filtered but unpaged query, so it covers all matches,
            // not just the returned page.
            pTotalCount = _codBizName.Count();

            // The page index is zero-based: index 2 with size 10 skips 20 rows and returns rows 21
            // to 30.
            _codBizName = _codBizName.Skip(pPageIndex * pPageSize)
                       .Take(pPageSize);

            return Mapper.Map<IEnumerable<codBizNameDTO>>(_codBizName);
        }

        public IEnumerable<codBizNameDTO> SelectDataWithSearchByPage(Dictionary<string, string> pSearchValue, int pPageIndex, int pPageSize, out int pTotalCount)
        {
            // Default order sorts BizCode ascending, as SQL does when no direction is given, then
            // codCodeVer descending.
            return SelectDataWithSearchByPage(pSearchValue, "A.BizCode,A.codCodeVer  DESC", pPageIndex, pPageSize, out pTotalCount);
        }

        private static string EscapeSqlValue(string pValue)
        {
            // Doubling each single quote keeps the value inside the quoted LIKE literal, e.g. O'B
            // becomes O''B.
            return pValue.Replace("'", "''");
        }

        private static bool IsValidOrderClause(string pOrder)
        {
            // Empty order text is accepted so the repository can query without an ORDER BY.
            if (string.IsNullOrEmpty(pOrder))
            {
                return true;
            }
            foreach (string _strTerm in pOrder.Split(','))
            {
                // Each comma-separated term must be an optional qualifier and dot, then a column
                // name (a word or a bracketed name), then optional ASC or DESC; "A.BizCode DESC"
                // passes, while any term containing characters such as a semicolon, parenthesis or
                // quote fails.
                if (!Regex.IsMatch(_strTerm, @"^\s*(?:(?:\w+|\[[^\[\]]+\])\.)?(?:\w+|\[[^\[\]]+\])(?:\s+(?:ASC|DESC))?\s*$", RegexOptions.IgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns "" when the dictionary is null, empty or has no non-empty known keys; otherwise
        /// each matching key adds one clause that starts with AND and ends with a newline.
        /// </summary>
        private string GetSearchFilterSQL(Dictionary<string, string> pSearchValue)
        {
            string _strWhere = "";

            string _strKey = "";

            if (pSearchValue != null && pSearchValue.Count > 0)
            {
                _strKey = "codCodeVer";
                if (pSearchValue.ContainsKey(_strKey) && !string.IsNullOrEmpty(pSearchValue[_strKey]))
                {
                    // All fields, including numeric and date ones, are matched as substrings with
                    // LIKE, e.g. codCodeVer "1" gives AND A.codCodeVer LIKE '%1%'.
                    _strWhere = _strWhere + "AND A.codCodeVer LIKE '%" + EscapeSqlValue(pSearchValue[_strKey]) + "%' " + Environment.NewLine;
                }
                _strKey = "BizCode";
                if (pSearchValue.ContainsKey(_strKey) && !string.IsNullOrEmpty(pSearchValue[_strKey]))
                {
                    _strWhere = _strWhere + "AND A.BizCode LIKE '%" + EscapeSqlValue(pSearchValue[_strKey]) + "%' " + Environment.NewLine;
                }
                _strKey = "BizName";
                if (pSearchValue.ContainsKey(_strKey) && !string.IsNullOrEmpty(pSearchValue[_strKey]))
                {
                    _strWhere = _strWhere + "AND A.BizName LIKE '%" + EscapeSqlValue(pSearchValue[_strKey]) + "%' " + Environment.NewLine;
                }
                _strKey = "bizAliasNo";
                if (pSearchValue.ContainsKey(_strKey) && !string.IsNullOrEmpty(pSearchValue[_strKey]))
                {
                    _strWhere = _strWhere + "AND A.bizAliasNo LIKE '%" + EscapeSqlValue(pSearchValue[_strKey]) + "%' " + Environment.NewLine;
                }
                _strKey = "bizAliasName";
                if (pSearchValue.ContainsKey(_strKey) && !string.IsNullOrEmpty(pSearchValue[_strKey]))
                {
                    _strWhere = _strWhere + "AND A.bizAliasName LIKE '%" + EscapeSqlValue(pSearchValue[_strKey]) + "%' " + Environment.NewLine;
                }
                _strKey = "bizCreateDate";
                if (pSearchValue.ContainsKey(_strKey) && !string.IsNullOrEmpty(pSearchValue[_strKey]))
                {
                    _strWhere = _strWhere + "AND A.bizCreateDate LIKE '%" + EscapeSqlValue(pSearchValue[_strKey]) + "%' " + Environment.NewLine;
                }
                _strKey = "bizStopFlag";
                if (pSearchValue.ContainsKey(_strKey) && !string.IsNullOrEmpty(pSearchValue[_strKey]))
                {
                    _strWhere = _strWhere + "AND A.bizStopFlag LIKE '%" + EscapeSqlValue(pSearchValue[_strKey]) + "%' " + Environment.NewLine;
                }
                _strKey = "bizStopDate";
                if (pSearchValue.ContainsKey(_strKey) && !string.IsNullOrEmpty(pSearchValue[_strKey]))
                {
                    _strWhere = _strWhere + "AND A.bizStopDate LIKE '%" + EscapeSqlValue(pSearchValue[_strKey]) + "%' " + Environment.NewLine;
                }
            }

            // Clauses appear in the fixed key order above regardless of the dictionary's order.
            return _strWhere;
        }

        /// <summary>
        /// 資料庫查詢所有資料
        /// </summary>
        public IEnumerable<codBizNameDTO> SelectAllData()
        {
            // Empty filter and empty order ask the repository for every row, unsorted and unpaged.
            return Mapper.Map<IEnumerable<codBizNameDTO>>(this._codBizNameRepository.SelectAnyData("", "", ""));
        }

        /// <summary>
        /// 依鍵值查詢資料
        /// </summary>
        /// <param name="pBizCode">BizCode</param>
        /// <param name="pcodCodeVer">codCodeVer</param>
        public IEnumerable<codBizNameDTO> SelectDataByKeys(string pBizCode, Int32 pcodCodeVer)
        {
            if (string.IsNullOrEmpty(pBizCode))
            {
                throw new ArgumentNullException("pBizCode");
            }
            if (string.IsNullOrEmpty(pcodCodeVer.ToString()))

            {
                throw new ArgumentNullException("pcodCodeVer");
            }
            // Returns a sequence rather than one DTO; it is empty when no row has this key pair.
            return Mapper.Map<IEnumerable<codBizNameDTO>>(this._codBizNameRepository.SelectData(new codBizName
            {
                BizCode = pBizCode,
                codCodeVer = pcodCodeVer
            }));
        }

        /// <summary>
        /// Delete資料
        /// </summary>
        /// <param name="pBizCode">BizCode</param>
        /// <param name="pcodCodeVer">codCodeVer</param>
        /// <returns>影響筆數</returns>
        public int DeleteDataByKeys(string pBizCode, Int32 pcodCodeVer)
        {
            if (string.IsNullOrEmpty(pBizCode))
            {
                throw new ArgumentNullException("pBizCode");
            }
            if (string.IsNullOrEmpty(pcodCodeVer.ToString()))

            {
                throw new ArgumentNullException("pcodCodeVer");
            }
            // Argument checks run outside the transaction, so invalid keys throw before any scope
            // is opened.
            using (TransactionScope ts = new TransactionScope())
            {

                Int32 _iResult = 0;
                try
                {
                    // The count comes straight from the repository, so 0 means no row matched the
                    // key pair.
                    _iResult = this._codBizNameRepository.DeleteData(new codBizName
                       {
                        BizCode = pBizCode,
                        codCodeVer = pcodCodeVer
                       });

                    ts.Complete();
                }
                catch (Exception)
                {
                    throw;
                }

                return _iResult;
            }
        }
    }
}
