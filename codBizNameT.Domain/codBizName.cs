/*
 * Holds the same eight values as codBizNameDTO, under identical property names and types, as a
 * plain serializable class with private backing fields and no behaviour; code that copies between
 * the two types can match members by name one to one.
 */
using System;
namespace codBizNameT.Domain
{
    /// <summary>
    /// codBizName:實體類(屬性說明自動提取資料庫欄位的描述資訊）
    /// </summary>
    [Serializable]
    public class codBizName
    {
        /// <summary>
        /// Creates an empty instance: strings and both dates start null and codCodeVer starts at
        /// zero.
        /// </summary>
        public codBizName()
        { }
        #region Model
        /// <summary>
        /// Field-based serializers that honour [Serializable] store these private fields, so
        /// renaming them changes the serialized form even if property names stay.
        /// </summary>
        private int _codcodever;
        private string _bizcode;
        private string _bizname;
        private string _bizaliasno;
        private string _bizaliasname;
        private DateTime? _bizcreatedate;
        private string _bizstopflag;
        private DateTime? _bizstopdate;
        public int codCodeVer
        {
            set { _codcodever = value; }
            get { return _codcodever; }
        }
        public string BizCode
        {
            set { _bizcode = value; }
            get { return _bizcode; }
        }
        public string BizName
        {
            set { _bizname = value; }
            get { return _bizname; }
        }
        public string bizAliasNo
        {
            set { _bizaliasno = value; }
            get { return _bizaliasno; }
        }
        public string bizAliasName
        {
            set { _bizaliasname = value; }
            get { return _bizaliasname; }
        }
        public DateTime? bizCreateDate
        {
            set { _bizcreatedate = value; }
            get { return _bizcreatedate; }
        }
        public string bizStopFlag
        {
            set { _bizstopflag = value; }
            get { return _bizstopflag; }
        }
        public DateTime? bizStopDate
        {
            set { _bizstopdate = value; }
            get { return _bizstopdate; }
        }
        #endregion Model
    }
}
