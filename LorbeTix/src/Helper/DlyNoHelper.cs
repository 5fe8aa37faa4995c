/*
 * Computes neighbouring waybill numbers. A generic increment finds one digit run inside a mixed
 * string. EMS stepping rewrites an eight-digit serial and recomputes a check character through
 * CalcEMSLastNum. ZJS stepping advances a serial whose last digit cycles, and SF stepping moves
 * the final digit by a rule picked from the digits before it. The multi-step ZJS and SF entry
 * points chain their single-step Next/Prev helpers, feeding each result into the next call.
 * StrNoAdd, the ZJS methods and EMSAdd report a step they cannot make by returning an empty
 * string, while the EMS and SF helpers have no try/catch, so malformed input there surfaces as a
 * parsing or Substring exception.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace LorbeTix.Helper
{
    class DlyNoHelper
    {
        /// <summary>
        /// _regNo splits at the first digit run: group 1 is the non-digit prefix, group 2 the
        /// digits and group 3 everything after, so "A12B034" gives "A", "12" and "B034".
        /// </summary>
        private static Regex _regNo = new Regex(@"^(\D*)(\d+)(.*)", RegexOptions.IgnoreCase);
        /// <summary>
        /// _regNoRight anchors the digit run at the end of the string, and the lazy group 1 takes
        /// everything before it, so "A12B034" gives "A12B" and "034".
        /// </summary>
        private static Regex _regNoRight = new Regex(@"(.*?\D*)(\d+)$", RegexOptions.IgnoreCase);

        /// <summary>
        /// 货已号单字母后数字累积增减
        /// </summary>
        /// <param name="no">货运单号</param>
        /// <param name="step">增加步长</param>
        /// <param name="isRight">货运单后面的部分是否有特殊意义。</param>
        /// <returns></returns>
        public static string StrNoAdd(string no, long step, bool isRight)
        {
            try
            {
                // A zero step returns the input unchanged without validating it.
                if (step == 0)
                {
                    return no;
                }
                else
                {
                    // The whole string is parsed first; ParseLong's fallback value long.MaxValue
                    // marks input that is not a plain number and sends it down the regex path.
                    long lNo = ConvertHelper.ParseLong(no, long.MaxValue);
                    if (lNo == long.MaxValue)
                    {
                        Match m;
                        if (isRight)
                        {
                            m = _regNoRight.Match(no);
                        }
                        else
                        {
                            m = _regNo.Match(no);
                        }

                        // Input with no digit run, or in right mode none at the end, cannot be
                        // stepped, so the result is empty.
                        if (!m.Success)
                        {
                            return "";
                        }
                        string s1, s2;
                        if (isRight)
                        {
                            s1 = m.Groups[2].Value;
                            // s2 becomes a format template with {0} where the digits were; in
                            // right mode nothing follows the digits, so group 1 alone is the
                            // prefix.
                            s2 = m.Groups[1].Value + "{0}";
                        }
                        else
                        {
                            s1 = m.Groups[2].Value;
                            s2 = m.Groups[1].Value + "{0}" + m.Groups[3].Value;
                        }

                        lNo = ConvertHelper.ParseLong(s1, long.MaxValue);
                        long ll = lNo + step;
                        // A step below zero yields empty rather than a negative serial.
                        if (ll < 0)
                        {
                            return "";
                        }

                        string s = ll.ToString();
                        // The digit field keeps its width, so a carry into a new column returns
                        // empty: "AB99X" + 1 gives 100, three digits against two. Shorter results
                        // are left-padded with zeros, so "AB0099X" + 1 gives "AB0100X".
                        if (s.Length > s1.Length)
                        {
                            return "";
                        }
                        else if (s.Length > 0 && s.Length < s1.Length)
                        {
                            while (s.Length < s1.Length)
                            {
                                s = "0" + s;
                            }
                        }
                        return string.Format(s2, s);
                    }
                    else
                    {
                        string sRet = no;
                        try
                        {
                            // Pure numeric input is zero-padded back to its original length, so
                            // "00123" - 1 gives "00122". There is no width check here, so "99" + 1
                            // gives "100".
                            long ll = lNo + step;
                            if (ll < 0)
                            {
                                return "";
                            }
                            sRet = ll.ToString();
                            if (sRet.Length > 0 && sRet.Length < no.Length)
                            {
                                while (sRet.Length < no.Length)
                                {
                                    sRet = "0" + sRet;
                                }
                            }
                            return sRet;
                        }
                        catch
                        {
                            return "";
                        }
                    }
                }
            }
            catch
            {
                return "";
            }
        }


        #region EMS

        /// <summary>
        /// 计算EMS校验码
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        private static string CalcEMSLastNum(string no)
        {
            // Weighted sum over the characters at indices 2 through 9, the eight serial positions
            // the EMS stepping methods rewrite, each multiplied by its fixed weight.
            int sum = Convert.ToInt32(no[2]) * 8;
            sum += Convert.ToInt32(no[3]) * 6;
            sum += Convert.ToInt32(no[4]) * 4;
            sum += Convert.ToInt32(no[5]) * 2;
            sum += Convert.ToInt32(no[6]) * 3;
            sum += Convert.ToInt32(no[7]) * 5;
            sum += Convert.ToInt32(no[8]) * 9;
            sum += Convert.ToInt32(no[9]) * 7;
            // 11 minus the remainder lies in 1..11; 10 maps to 0 and 11 to 5, so the result is
            // always one character, matching the single check position at index 10.
            sum = 11 - sum % 11;
            if (sum == 10)
            {
                sum = 0;
            }
            else if (sum == 11)
            {
                sum = 5;
            }
            return sum.ToString();
        }

        /// <summary>
        /// EMS上一单号
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public static string EMSPrev(string no)
        {
            // The serial is the eight characters at indices 2-9. At 0 it stays 0, so Prev of the
            // lowest serial returns that serial with its check character recomputed.
            int x = int.Parse(no.Substring(2, 8));
            if (x > 0) x--;
            string num = TextHelper.MakeFixNumberString(x, 8);
            // This first string only feeds CalcEMSLastNum, which reads indices 2-9. The next line
            // puts the new check character at index 10 and keeps the two-character head and
            // everything from index 11 on.
            string str = no.Substring(0, 2) + num + no.Substring(10);
            str = no.Substring(0, 2) + num + CalcEMSLastNum(str) + no.Substring(11);
            return str;
        }

        /// <summary>
        /// EMS下一单号
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public static string EMSNext(string no)
        {
            int x = int.Parse(no.Substring(2, 8));
            // The serial is capped at the eight-digit maximum, so Next of the last serial returns
            // the same serial.
            if (x < 99999999) x++;
            string num = TextHelper.MakeFixNumberString(x, 8);
            string str = no.Substring(0, 2) + num + no.Substring(10);
            str = no.Substring(0, 2) + num + CalcEMSLastNum(str) + no.Substring(11);
            return str;
        }

        /// <summary>
        /// EMS单号增减
        /// </summary>
        /// <param name="no"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public static string EMSAdd(string no, int step)
        {
            if (step == 0) return no;
            int x = int.Parse(no.Substring(2, 8));
            x += step;
            // Unlike Prev and Next, a step that leaves 0..99999999 returns empty instead of
            // clamping.
            if (x < 0 || x > 99999999) return "";
            string num = TextHelper.MakeFixNumberString(x, 8);
            string str = no.Substring(0, 2) + num + no.Substring(10);
            str = no.Substring(0, 2) + num + CalcEMSLastNum(str) + no.Substring(11);
            return str;
        }

        /// <summary>
        /// 是否是EMS运单号
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public static bool IsEMSNo(string no)
        {
            try
            {
                // Only a 13-character string whose index-10 character equals the computed check
                // passes; any exception also counts as not EMS.
                if (no.Length != 13) return false;
                if (CalcEMSLastNum(no) == (no[10].ToString()))
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 宅急送
        /// <summary>
        /// 宅急送上一单号
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public static string ZJSPrev(string no)
        {
            if (string.IsNullOrEmpty(no)) return "";
            try
            {
                long x = long.Parse(no);
                // This inverts ZJSNext. Next adds 11 to the whole number when the last digit is
                // below 6 and adds 4 when it wraps to 0, so a trailing 0 subtracts 4 and anything
                // else subtracts 11: "1234570" goes back to "1234566".
                if (x % 10 == 0)
                    x -= 4;
                else
                    x -= 11;
                return TextHelper.MakeFixNumberString(x, no.Length);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 宅急送下一单号
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public static string ZJSNext(string no)
        {
            if (string.IsNullOrEmpty(no)) return "";
            try
            {
                // All but the last digit form a serial that advances by one. The last digit
                // increments below 6 and drops by 6 from 6 up, so "1234566" gives "1234570" and
                // "1234562" gives "1234573".
                long x = long.Parse(no.Substring(0, no.Length - 1));
                x++;
                int i = int.Parse(no.Substring(no.Length - 1));
                if (i >= 6) i -= 6; else i++;
                return TextHelper.MakeFixNumberString(x, no.Length - 1) + i;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 宅急送运单号增减
        /// </summary>
        /// <param name="no"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public static string ZJSAdd(string no, long step)
        {
            if (string.IsNullOrEmpty(no)) return "";
            if (step == 0) return no;

            string str = no;
            // The loop takes one step at a time and stops once a step returns empty, so one failed
            // step makes the whole result empty.
            if (step > 0)
            {
                for (int i = 0; i < step; i++)
                {
                    if (string.IsNullOrEmpty(str)) break;
                    str = ZJSNext(str);
                }
            }
            else
            {
                for (int i = 0; i > step; i--)
                {
                    if (string.IsNullOrEmpty(str)) break;
                    str = ZJSPrev(str);
                }
            }
            return str;
        }
        #endregion

        #region 顺丰

        /// <summary>
        /// 获得顺丰运单号下一单号
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        private static string GetSFWorkNoNext(string no)
        {
            if (string.IsNullOrEmpty(no)) return "";
            // Non-numeric input comes back unchanged, so GetSFWorkNo repeats it for every step.
            if (!TextHelper.IsNumber(no))
                return no;
            // Every digit is read from the right end: base_num is all but the last digit, seed the
            // second-to-last, type the two before the last, sign_num the fourth from the end and
            // sign the final digit.
            long base_num = Convert.ToInt64(no.Substring(0, no.Length - 1));
            int seed = Convert.ToInt32(no.Substring(no.Length - 2, 1));
            int type = Convert.ToInt32(no.Substring(no.Length - 3, 2));
            int sign_num = Convert.ToInt32(no.Substring(no.Length - 4, 1));
            int sign = Convert.ToInt32(no.Substring(no.Length - 1, 1));
            // The new final digit is sign minus an offset, wrapped into 0..9: 1 by default, 4 when
            // seed is 9, 5 for type 39 or 69, and 7, or 8 when sign_num is odd, for type 99. Type
            // 99 also has seed 9, but the switch runs later, so its offset wins.
            int sign_tmp = sign - 1 < 0 ? 9 : sign - 1;
            if (seed == 9)
            {
                sign_tmp = sign - 4 < 0 ? sign + 10 - 4 : sign - 4;
            }

            switch (type)
            {
                case 39:
                case 69:
                    sign_tmp = sign - 5 < 0 ? sign + 10 - 5 : sign - 5;
                    break;
                case 99:
                    {
                        int total = 7;
                        if (sign_num % 2 == 1) total = 8;
                        sign_tmp = sign - total < 0 ? sign + 10 - total : sign - total;

                    }
                    break;
            }

            long base_num_tmp = base_num + 1;

            // The serial is padded to 11 digits, so output is 12 characters long: "123456789012"
            // gives "123456789021", serial 12345678901 + 1 and final digit 2 - 1.
            return base_num_tmp.ToString().Trim().PadLeft(11, '0') + sign_tmp;
        }


        /// <summary>
        /// 根据特定算法求顺丰运单号下一号码
        /// </summary>
        /// <param name="n3"></param>
        /// <param name="n6"></param>
        /// <param name="n4"></param>
        /// <returns></returns>
        private static string n5(string n3, string n6, string n4)
        {
            int t = Convert.ToInt32(n3);
            int s = Convert.ToInt32(n4);
            int n = Convert.ToInt32(n6);

            int x = 0;
            // Adds back, modulo 10, the offset GetSFWorkNoNext subtracted. t and s must be the
            // earlier number's digits, which are the ones the forward step read: 99 adds 7, or 8
            // when s is odd; 39 and 69 add 5; other values ending in 9 add 4; anything else adds
            // 1.
            switch (t)
            {
                case 99:
                    {
                        int total = 7;
                        if (s % 2 != 0) total = 8;
                        x = (n + total) % 10;
                    }
                    break;
                case 39:
                case 69:
                    x = (n + 5) % 10;
                    break;
                case 09:
                case 19:
                case 29:
                case 49:
                case 59:
                case 79:
                case 89:
                    x = (n + 4) % 10;
                    break;
                default:
                    x = n == 9 ? 0 : n + 1;
                    break;
            }
            return x.ToString();
        }

        /// <summary>
        /// 获得顺丰前一单号
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        private static string GetPrievWorkNoPrev(string no)
        {
            if (string.IsNullOrEmpty(no)) return "";
            if (!TextHelper.IsNumber(no)) return no;
            string str = "";
            // Assumes 12 characters: 11 serial digits, then the final digit at index 11. The
            // serial is decremented first and its digits pick n5's rule, so "123456789021" becomes
            // serial 12345678901, rule 01 adds 1, giving "123456789012".
            string str1 = (Convert.ToUInt64(no.Substring(0, 11)) - 1).ToString().PadLeft(11, '0');
            str += str1;
            str += n5(str1.Substring(str1.Length - 2), no.Substring(11, 1), str1.Substring(str1.Length - 3, 1));
            return str;
        }

        /// <summary>
        /// 获得顺丰货运单号第N个
        /// </summary>
        /// <param name="no"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public static string GetSFWorkNo(string no, long step)
        {
            if (step == 0) return no;
            if (step > 0)
            {
                // Each entry is built from the one before it, so workList[step] is the number that
                // many places away.
                ArrayList workList = new ArrayList();
                workList.Add(no);
                for (int i = 0; i < step; i++)
                    workList.Add(GetSFWorkNoNext(workList[i].ToString().Trim()));
                return workList[(int)step].ToString();
            }
            else
            {
                ArrayList workList = new ArrayList();
                workList.Add(no);
                // A negative step walks backwards the same number of places.
                step = Math.Abs(step);
                for (int i = 0; i < step; i++)
                    workList.Add(GetPrievWorkNoPrev(workList[i].ToString().Trim()));
                return workList[(int)step].ToString();
            }
        }


        #endregion

    }
}
