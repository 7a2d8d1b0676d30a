using System;
using System.Text.RegularExpressions;

namespace CLTS
{
    public class IsValidate
    {
        #region 날자유효성검사
        /// <summary>
        /// Parsing follows the current culture. Null or any unparsable text gives false.
        /// </summary>
        public bool IsDateValidate(string strDate)
        {
            bool bDateTime = false;
            try
            {
                //(ex:"2005-05-01") DateTime형으로 변환 가능한지 검사한다.
                DateTime temp = System.DateTime.Parse(strDate);
                bDateTime = true;
            }
            catch { }

            return bDateTime;
        }
        #endregion

        #region DateTime 날짜 유피형태로 변환
        /// <summary>
        /// A 14-char yyyyMMddHHmmss string is split into yyyy-MM-dd HH:mm:ss. Lengths 16 and 19 are
        /// parsed directly. Any other length, or a failed parse, returns the current time.
        /// </summary>
        public DateTime IsDateTimeFormat(object strData)
        {
            DateTime dtDate = System.DateTime.Now;
            try
            {
                string strNewDate = Convert.ToString(strData);

                int intDateLen = strNewDate.Length;
                switch (intDateLen)
                {
                    case 14:
                        dtDate = Convert.ToDateTime(String.Format("{0}-{1}-{2} {3}:{4}:{5}",
                            strNewDate.Substring(0, 4),
                            strNewDate.Substring(4, 2),
                            strNewDate.Substring(6, 2),
                            strNewDate.Substring(8, 2),
                            strNewDate.Substring(10, 2),
                            strNewDate.Substring(12, 2)));
                        break;

                    case 16:
                    case 19:
                        dtDate = Convert.ToDateTime(strNewDate);
                        break;
                }
            }
            catch { }

            return dtDate;
        }
        #endregion

        #region 숫자형태 문자유효성 체크
        public bool IsNumericValidate(object strData)
        {
            bool bResult = false;
            try
            {
                Regex oRegex = new Regex(@"^[-,+,.,0-9]");

                // 데이터에 숫자만 이면...
                if (oRegex.IsMatch(Convert.ToString(strData)))
                {
                    Convert.ToDouble(strData);
                    bResult = true;
                }
            }
            catch { }

            return bResult;
        }
        /// <summary>
        /// Boolean형 데이터 유피 Function
        /// </summary>
        /// <param name="strData">체크할 대상</param>
        /// <returns>유피, Error Value = False</returns>
        public bool IsBooleanFormat(object strData)
        {
            return IsBooleanValidate(Convert.ToString(strData), false);
        }

        /// <summary>
        /// Boolean형 데이터 유피 Function
        /// </summary>
        /// <param name="strData">체크할 대상</param>
        /// <param name="bDefult">오류 또는 Null일때 대처 Data</param>
        /// <returns>유피, Default Data = bDefult</returns>
        public bool IsBooleanFormat(object strData, bool bDefult)
        {
            return IsBooleanValidate(Convert.ToString(strData), bDefult);
        }

        /// <summary>
        /// Empty text returns bDefult. Convert.ToBoolean accepts only "True" or "False" in any
        /// case; anything else, or null, also keeps bDefult.
        /// </summary>
        public bool IsBooleanValidate(string strData, bool bDefult)
        {
            try
            {
                if (strData.Equals(""))
                {
                    return (bDefult);
                }

                Boolean bData = Convert.ToBoolean(strData);
                bDefult = bData;
            }
            catch { }
            return (bDefult);
        }

        /// <summary>
        /// 숫자(Int)로 변환
        /// </summary>
        /// <param name="strData">Int형태로 변환하고자 하는 변수</param>
        /// <returns>변환된 값</returns>
        public int IsIntegerFormat(object strData)
        {
            // Convert.ToInt32(double) rounds to the nearest even value on ties: 2.5 gives 2 and
            // 3.5 gives 4. A value beyond the int range throws here rather than returning the
            // default.
            return Convert.ToInt32(IsNumericFormat(Convert.ToString(strData), 0));
        }

        /// <summary>
        /// 숫자(Int)로 변환
        /// </summary>
        /// <param name="strData">Int형태로 변환하고자 하는 변수(문자열)</param>
        /// <param name="intDefault">Int형태로 변환하고자 하는 변수</param>
        /// <returns>변환된 값</returns>
        public int IsIntegerFormat(object strData, int intDefault)
        {
            return Convert.ToInt32(IsNumericFormat(Convert.ToString(strData), intDefault));
        }

        /// <summary>
        /// 숫자(Double)로 변환
        /// </summary>
        /// <param name="strData">Double형태로 변환하고자 하는 변수</param>
        /// <returns>변환된 값</returns>
        public double IsDoubleFormat(object strData)
        {
            return IsNumericFormat(Convert.ToString(strData), 0);
        }

        /// <summary>
        /// 숫자(Double)로 변환
        /// </summary>
        /// <param name="strData">Double형태로 변환하고자 하는 변수(문자열)</param>
        /// <param name="dblDefault">Double형태로 변환하고자 하는 변수</param>
        /// <returns>변환된 값</returns>
        public double IsDoubleFormat(object strData, double dblDefault)
        {
            return IsNumericFormat(Convert.ToString(strData), dblDefault);
        }

        /// <summary>
        /// 숫자(Double)로 변환(Core Function)
        /// </summary>
        /// <param name="strData">Double형태로 변환하고자 하는 변수(문자열)</param>
        /// <param name="dblDefault">Double형태로 변환하고자 하는 변수</param>
        /// <returns>변환된 값</returns>
        public double IsNumericFormat(string strData, double dblDefault)
        {
            try
            {
                Regex oRegex = new Regex(@"^[-,+,.,0-9]");

                // 데이터에 숫자만 이면...
                if(oRegex.IsMatch(strData))
                {
                    dblDefault = Convert.ToDouble(strData);
                }
            }
            catch { }

            return (dblDefault);
        }

        /// <summary>
        /// 숫자(Double)로 변환(Core Function)
        /// </summary>
        /// <param name="strData">Double형태로 변환하고자 하는 변수(문자열)</param>
        /// <returns>문자열로 변환된 값</returns>
        public string IsNumericNull(string strData)
        {
            string strNew = "";
            try
            {
                if (!strData.Trim().Equals(""))
                {
                    Regex oRegex = new Regex(@"^[-,+,.,0-9]");

                    // 데이터에 숫자만 이면...
                    if (oRegex.IsMatch(strData))
                    {
                        strNew = Convert.ToDouble(strData).ToString();
                    }
                }
            }
            catch { }
            return strNew;
        }

        /// <summary>
        /// When strVal has at least intLen characters, the first intLen are dropped and the rest is
        /// converted; text that is empty or not a number gives 0.
        /// </summary>
        public int StrToInt(string strVal, int intLen)
        {
            if (strVal.Length < intLen)
            {
                return IsIntegerFormat(IsNumericNull(strVal), 0);
            }
            else
            {
                return IsIntegerFormat(IsNumericNull(strVal.Substring(intLen)), 0);
            }
        }

        #endregion
    }
}
