/*
 * Holds one record of eight values as plain get/set properties over private backing fields, with
 * no validation or other logic; each setter stores the value unchanged.
 */
using System;
namespace codBizNameT.Domain.DTOs
{
    /// <summary>
    /// codBizName:實體類(屬性說明自動提取資料庫欄位的描述資訊）
    /// </summary>
    [Serializable]
    public class codBizNameDTO
    {
        /// <summary>
        /// Leaves every string null, both dates null and codCodeVer at zero, so callers must set
        /// each value they need.
        /// </summary>
        public codBizNameDTO()
        {}
        #region Model
        private int _codcodever;
        private string _bizcode;
        private string _bizname;
        private string _bizaliasno;
        private string _bizaliasname;
        /// <summary>
        /// Nullable so an absent date stays null instead of defaulting to DateTime.MinValue.
        /// </summary>
        private DateTime? _bizcreatedate;
        /// <summary>
        /// A string rather than a bool, so any text, including null or empty, is accepted.
        /// </summary>
        private string _bizstopflag;
        private DateTime? _bizstopdate;
        public int codCodeVer
        {
            set{ _codcodever=value;}
            get{return _codcodever;}
        }
        public string BizCode
        {
            set{ _bizcode=value;}
            get{return _bizcode;}
        }
        public string BizName
        {
            set{ _bizname=value;}
            get{return _bizname;}
        }
        public string bizAliasNo
        {
            set{ _bizaliasno=value;}
            get{return _bizaliasno;}
        }
        public string bizAliasName
        {
            set{ _bizaliasname=value;}
            get{return _bizaliasname;}
        }
        public DateTime? bizCreateDate
        {
            set{ _bizcreatedate=value;}
            get{return _bizcreatedate;}
        }
        public string bizStopFlag
        {
            set{ _bizstopflag=value;}
            get{return _bizstopflag;}
        }
        public DateTime? bizStopDate
        {
            set{ _bizstopdate=value;}
            get{return _bizstopdate;}
        }
        #endregion Model
	}
}
