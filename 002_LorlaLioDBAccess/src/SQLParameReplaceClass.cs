using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Text;
namespace LorlaLio.DBAccess
{
    /// <summary>
    /// SQL语句参数替换类。
    /// </summary>
    [System.Serializable]
    public class SQLParameReplaceClass
    {
        #region 属性
        //参数配置文件
        private string fileName;

        //参数配置
        DataSet ParameConfig;

        //当前数据库类型
        public DBKind curDBKind;

        /// <summary>
        /// 公共参数
        /// 
        /// 如果有个参数在SQL语句中没有找到对应的参数值，
        /// 并且参数名称在公共参数（publicParams）存在：
        /// 
        /// 	将使用公共参数指定的的参数值
        /// 
        /// 
        /// 公共参数使用普通参数名称
        /// </summary>
        public Hashtable publicParams;
        #endregion

        #region 构造函数
        /// <summary>
        /// With no config and DBKind.None, config lookups find nothing and ConvertoDateField
        /// returns date values unchanged.
        /// </summary>
        public SQLParameReplaceClass()
        {
            fileName = "";
            ParameConfig = new DataSet();
            curDBKind = DBKind.None;
            publicParams = null;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ParameConfigFilePath">参数配置文件，文件必须存在</param>
        /// <param name="curDBKind">数据库类型</param>
        public SQLParameReplaceClass(string ParameConfigFilePath, DBKind curDBKind)
        {
            fileName = "";
            ParameConfig = new DataSet();
            this.curDBKind = DBKind.None;
            publicParams = null;

            // An empty path leaves ParameConfig as an empty DataSet, so config lookups return null
            // and IsParamTypeEmpty returns "".
            fileName = ParameConfigFilePath;
            if (!string.IsNullOrEmpty(ParameConfigFilePath))
            {
                // Later lookups expect a table named ParameList whose rows have Name, Kind and
                // DefaultValue columns.
                ParameConfig.ReadXml(ParameConfigFilePath);
            }

            this.curDBKind = curDBKind;
            // OracleDisUserClient is stored as Oracle so that date wrapping in ConvertoDateField
            // takes the Oracle branch.
            if (curDBKind == DBKind.OracleDisUserClient)
            {
                this.curDBKind = DBKind.Oracle;
            }

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="curSet">对象</param>
        /// <param name="curDBKind">数据库类型</param>
        public SQLParameReplaceClass(DataSet curSet, DBKind curDBKind)
        {
            fileName = "";
            ParameConfig = new DataSet();
            this.curDBKind = DBKind.None;
            publicParams = null;

            // The supplied DataSet is used directly in place of the fresh one created above.
            ParameConfig = curSet;

            this.curDBKind = curDBKind;
            if (curDBKind == DBKind.OracleDisUserClient)
            {
                this.curDBKind = DBKind.Oracle;
            }
        }
        #endregion


        /// <summary>
        /// 在引号之外的部分进行字符串替换
        /// </summary>
        /// <param name="a">原字符串</param>
        /// <param name="b">要替换的字符串</param>
        /// <param name="e">替换成的字符串</param>
        /// <returns>替换后的字符串</returns>
        private string ReplaceOutQuote(string a, string b, string e)
        {
            // Replaces b with e only in text outside single-quoted sections. For a = "x\ny '\n'
            // z\n", b = "\n" and e = " ", the first pass moves "x y " plus the quoted "'\n'" to
            // curFirst, the loop stops because no quote pair remains, and the result is "x y '\n'
            // z ".
            if (a.Contains("'"))
            {
                string curFirst = "";   //之前已经处理过的串
                string curLast = a;     //需要处理的串

                // Each pass consumes one quoted pair; the loop ends when no b is left in the tail
                // or no complete pair of quotes is found.
                while (curLast.Contains(b))
                {
                    //开始位置下引号的位置
                    int i_1 = curLast.IndexOf("'");

                    //发现更多单引号
                    int i_2 = -1;
                    if (i_1 >= 0)
                    {
                        i_2 = curLast.IndexOf("'", i_1 + 1);
                    }
                    if (i_1 >= 0 && i_2 >= 0)
                    {
                        //只替换i_1之前的\n
                        curFirst = curFirst + curLast.Substring(0, i_1).Replace(b, e) + curLast.Substring(i_1, i_2 + 1 - i_1);
                        curLast = curLast.Substring(i_2 + 1);
                    }
                    else
                    {
                        // An unmatched quote stops the scan, and the whole remaining tail is then
                        // replaced at the return below.
                        break;
                    }
                }
                return curFirst + curLast.Replace(b, e);
            }
            else
            {
                return a.Replace(b, e);
            }

        }
        /// <summary>
        /// Lists the names that follow each colon, using the same comment removal and name scanning
        /// as OPSQL but without replacing anything.
        /// </summary>
        public List<string> GetParamList(string StrSql)
        {
            #region 去掉注释。
            //注释有两种 1.--开始，\r\n结尾，2.以/*开始以*/结尾
            List<string> curList = new List<string>();
            // Text without any colon has no parameters, so comment removal is skipped.
            int i = StrSql.IndexOf(":");
            if (i == -1)
            {
                return curList;
            }
            //先删除//*  */的注释
            StrSql = RemoveComments(StrSql, "/*", "*/");

            // The -- comment ends at "\n", and the "\n" is removed with it; "a -- x\nb" becomes "a
            // b".
            StrSql = RemoveComments(StrSql, "--", "\n");

            #endregion 去掉注释--结束
            // A colon that only appeared inside a comment leaves no parameters.
            i = StrSql.IndexOf(":");

            if (i == -1)
            {
                return curList;
            }

            //冒号前边的字符串
String a = StrSql.Substring(0, i).Replace("\r\n", " ");
            //冒号后的字符串
String b = StrSql.Substring(i + 1).Replace("\r\n", " ");
            // j counts the characters of the name, which ends at the first character IsSep
            // accepts.
            int j = 0;
            String ParamnName = "";
            while (i != -1)
            {
                //找到空白。
                j = 0;
                // A colon followed directly by a separator gives an empty name, which is still
                // added to the list.
                foreach (char k in b.ToCharArray())
                {
                    if (IsSep(k.ToString()))
                    {
                        break;
                    }

                    j++;
                }

                // For "where a=:x and b=:y", b is "x and b=:y", so the name is "x"; the next pass
                // sees b = "y" and adds "y".
                ParamnName = b.Substring(0, j);
                curList.Add(ParamnName);

                //判断后边有没有
                i = b.IndexOf(":");
                if (i != -1)
                {
                    b = b.Substring(i + 1).Trim();
                }
            }

            return curList;
        }

        /// <summary>
        /// EmptyIgnore defaults to true, so conditions whose parameter has no value are removed
        /// from the SQL.
        /// </summary>
        public string OPSQL(String StrSql, SQLParams[] Params)
        {
            return OPSQL(StrSql, Params, true);
        }

        /// <summary>
        /// 根据参数格式化SQL语句
        /// </summary>
        /// <param name="StrSql">有参数的SQL语句</param>
        /// <param name="Params">参数列表</param>
        /// <returns>无参数格式化成的SQL语句</returns>
        public string OPSQL(String StrSql, SQLParams[] Params, bool EmptyIgnore)
        {            
            #region 去掉注释。
            //注释有两种 1.--开始，\r\n结尾，2.以/*开始以*/结尾
            int i = StrSql.IndexOf(":");
            // SQL with no colon is returned unchanged, comments included.
            if (i == -1)
            {
                return StrSql;
            }
            //先删除//*  */的注释
            StrSql = RemoveComments(StrSql, "/*", "*/");

            StrSql = RemoveComments(StrSql, "--", "\n");

            #endregion 去掉注释--结束
            // Recheck after comment removal; if the only colons were in comments, the SQL comes
            // back with its comments removed.
            i = StrSql.IndexOf(":");

            if (i == -1)
            {
                return StrSql;
            }

            //冒号前边的字符串
String a = StrSql.Substring(0, i).Replace("\r\n", " ");
            //冒号后的字符串
String b = StrSql.Substring(i + 1).Replace("\r\n", " ");
            // From here on a is the output built so far and b is the unread text after the current
            // colon, with "\r\n" already turned into spaces.
            int j = 0;
            String ParamnName = "";
            String ReplaceStr = "";
            while (i != -1)
            {
                //找到空白。
                j = 0;
                // ':' and '.' are not separators, so tokens such as mi:ss or t.col are read whole.
                foreach (char k in b.ToCharArray())
                {
                    if (IsSep(k.ToString()))
                    {
                        break;
                    }

                    j++;
                }

                ParamnName = b.Substring(0, j);
                if (ParamnName != "")
                {
                    //定位
                    FieldType curType = FieldType.None;
                    // The lookup runs before the switch, even for the time-format tokens that are
                    // written back unchanged below; curType comes from the matching SQLParams
                    // entry or stays None.
                    ReplaceStr = GetReplaceValue(ParamnName, Params, out curType);
                    // b now starts right after the name, so later steps see the text that follows
                    // the parameter.
                    b = b.Substring(j);

                    // Pieces of time formats such as 'hh24:mi:ss' are not parameters; in
                    // to_char(d,'hh24:mi:ss') the name read is "mi:ss", and it is written back
                    // with its colon.
                    switch (ParamnName.ToLower())
                    {
                        case "mm:ss":
                        case "mi:ss":
                        case "mi":
                            a = a + ":" + ParamnName;
                            break;
                        default:
                            // Any name that still contains a colon is also restored as text.
                            if (ParamnName.IndexOf(":") > 0)
                            { 
                            a = a + ":" + ParamnName;
                            }
                            else if (Char.IsNumber(ParamnName, 0))
                            {
                                a = a + ":" + ParamnName;
                            }
                            else
                            {
                                //没有找到参数。
                                if (ReplaceStr == null)
                                {
                                    // IsParamTypeEmpty returns "" for names not in ParameList, and
                                    // "" differs from the untyped kind, so undefined names are
                                    // removed too; only a name configured as untyped, or any name
                                    // when EmptyIgnore is false, is dropped with nothing inserted.
                                    String sType = IsParamTypeEmpty(ParamnName);
                                    if (sType != "无类型" && EmptyIgnore == true)
                                    {
                                        DelEnableSQL(ref a, ref b);
                                    }
                                }
                                else
                                {
                                    // Inside to_date(' the quotes and format are already in the
                                    // SQL, so the raw value is inserted without type formatting.
                                    if (!a.EndsWith("to_date('", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        //生成符合条件的串。
                                        ReplaceStr = GetResultValue(ReplaceStr, ParamnName, a, curType);
                                    }

                                    //为空返回空。
                                    if (ReplaceStr == "")
                                    {
                                        // An empty value removes the whole condition when
                                        // EmptyIgnore is set; otherwise the parameter simply
                                        // disappears from the text.
                                        if (EmptyIgnore == true)
                                        {
                                            DelEnableSQL(ref a, ref b);
                                        }
                                        else
                                        {
                                            a = a + ReplaceStr;
                                        }
                                    }
                                    else
                                    {

                                    // When the SQL already supplies the quote, the quotes added by
                                    // formatting are stripped. For name=':x' and value abc, the
                                    // formatted "'abc'" becomes "abc", giving name='abc'. A value
                                    // starting or ending with '' is left alone, because that pair
                                    // is an escaped quote.
                                    if (ReplaceStr.StartsWith("'") && a.EndsWith("'"))
                                    {
                                        if (!ReplaceStr.StartsWith("''"))
                                        {
                                            ReplaceStr = ReplaceStr.TrimStart('\'');
                                        }
                                    }
                                    if (ReplaceStr.EndsWith("'") && b.StartsWith("'"))
                                    {
                                        if (!ReplaceStr.EndsWith("''"))
                                        {
                                            ReplaceStr = ReplaceStr.TrimEnd('\'');
                                        }
                                    }
                                    //对于in (#字符#)，字符是数字的情况，进行串的加工
                                    if (!ReplaceStr.EndsWith("'") && !b.StartsWith("'") && !ReplaceStr.StartsWith("'") && !a.EndsWith("'"))
                                    {
                                        if (a.Trim().EndsWith("("))
                                        {
                                            if (a.Trim().Substring(0, a.Trim().Length - 1).Trim().EndsWith(" in"))
                                            {
                                                if (ReplaceStr.Trim().IndexOf("select", StringComparison.CurrentCultureIgnoreCase) < 0)
                                                {
                                                    double curDou = 0;
                                                    if (!double.TryParse(ReplaceStr, out curDou))
                                                    {
                                                        ReplaceStr = "'" + EscapeLiteral(ReplaceStr) + "'";
                                                    }
                                                }
                                            }
                                        }
                                    }


                                       // Add1000 rewrites IN lists of 999 or more items; when it
                                       // returns false the value is appended as is.
                                       if (!Add1000(ref a, ReplaceStr))
                                        {
                                            a = a + ReplaceStr;
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                else
                {
                    //定位
                    a = a + ":";
                }

                //判断后边有没有
                i = b.IndexOf(":");
                // The literal text between this name and the next colon is copied into a, and b
                // moves past that colon.
                if (i != -1)
                {
                    a = a + b.Substring(0, i);

                    //继续判断
                    b = b.Substring(i + 1).Trim();
                }
                else
                {
                    // With no colon left, the rest of b is appended, and i = -1 ends the loop.
                    a = a + b;
                }
            }

            //处理在末尾的where
            TrimEndWhere(ref a);

            // Removes any trailing condition that ends in ",)", for example an IN list left with
            // an empty last item.
            a = DelEndDouFu(a);

            return a;
        }

        /// <summary>
        /// 去掉注释（不处理引号内的内容）
        /// </summary>
        /// <param name="a">原字符串</param>
        /// <param name="b">注释开始标志</param>
        /// <param name="e">注释结束标志</param>
        /// <returns>去掉注释的字符串</returns>
        private string RemoveComments(string a, string b, string e)
        {
            // curFirst holds text already checked and kept; curLast holds text still to be
            // scanned.
            string curFirst = "";   //之前已经处理过的串
            string curLast = a;     //需要处理的串
            // Both markers must be present; a -- comment on the last line with no "\n" after it is
            // kept.
            while (curLast.Contains(b) && curLast.Contains(e))
            {
                //开始位置下引号的位置
                int i_1 = curLast.IndexOf("'");
                //注释标志的位置
                int i_2 = curLast.IndexOf(b);

                //如果 i_1 <  i_2 那么说明这个是表达式内部的注释，需要处理的串需要返回到之前处理的串里
                if (i_1 < i_2)
                {
                    // If a quote comes before the marker, the whole quoted section is moved to
                    // curFirst, so markers inside string literals such as '--' are not treated as
                    // comments. With no quote, i_1 is -1 and nothing moves.
                    int i_1_1 = -1;
                    if (i_1 >= 0)
                    {
                        i_1_1 = curLast.IndexOf("'", i_1 + 1);
                    }

                    //比i_1大的下引号的位置
                    if (i_1_1 > i_1)
                    {
                        curFirst = curFirst + curLast.Substring(0, i_1_1 + 1);
                        curLast = curLast.Substring(i_1_1 + 1);
                    }

                }

                //进行注释处理
                if (curLast.Contains(b) && curLast.Contains(e))
                {
                    // The comment is cut from its start marker through the end marker; the end
                    // marker is searched from the start marker on.
                    i_2 = curLast.IndexOf(b);
                    //注释没有结束标志时，注释到串尾
                    int i_3 = curLast.IndexOf(e, i_2);
                    curLast = curLast.Substring(0, i_2) + (i_3 < 0 ? "" : curLast.Substring(i_3 + e.Length));
                }
                else
                {
                    break;
                }

            }
            return curFirst + curLast;
        }

        /// <summary>
        /// 对放入引号内的字符串值进行转义
        /// </summary>
        /// <param name="value">原值</param>
        /// <returns>转义后的值</returns>
        private string EscapeLiteral(string value)
        {
            // Single quotes are doubled for every database, so O'Brien becomes O''Brien.
            string result = value;
            if (curDBKind == DBKind.MySQL)
            {
                // MySQL treats a backslash as an escape character inside string literals, so each
                // backslash is doubled before the quotes are handled.
                result = result.Replace("\\", "\\\\");
            }
            return result.Replace("'", "''");
        }

        /// <summary>
        /// 生成in （xx,xx,xx）字符超过1000的情况下，进行分割
        /// </summary>
        /// <param name="curSQL">原始sql</param>
        /// <param name="ReplaceStr">需要增加数据的串</param>
        /// <returns>是否成功处理</returns>
        private bool Add1000(ref string curSQL, string ReplaceStr)
        {
            // Items are placed in groups of 999 per IN clause.
            int minvalue = 999;
            //如果不是以(结尾的不行
            if (!curSQL.Trim().EndsWith("("))
            {
                return false;
            }

            //判断是否以 in 结尾
            string a = curSQL.Trim().Substring(0, curSQL.Trim().Length - 1).Trim();

            // Applies only when the head ends with "<column> in (", case-insensitive.
            if (!a.EndsWith(" in", StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            //替换的串以, 分割小于999个的不行
            string[] aab = ReplaceStr.Split(',');
            // Fewer than 999 comma-separated items returns false, and OPSQL appends the value
            // normally.
            if (aab.Length < minvalue)
            {
                return false;
            }

            // Removing " in" leaves the column expression as the last word: "where t.id in ("
            // gives "where t.id", and last is "t.id".
            a = a.Substring(0, a.Length - 3).Trim();
            string last = a.Substring(a.LastIndexOf(' ')).Trim();

            //把 字符分割到1000个里边。
            int allcount = System.Convert.ToInt16(aab.Length / minvalue);

            int n = -1;


            for (int i = 0; i < allcount; i++)
            {
                //进行连接。
                StringBuilder hed = new StringBuilder();
                // Group i covers items i*999 to i*999+998, each joined with a leading comma that
                // is cut off by Substring(1) below.
                for (int j = i * minvalue; j < i * minvalue + minvalue; j++)
                {
                    if (j >= aab.Length)
                    {
                        n = j;
                        break;
                    }



                    hed.Append(",");
                    hed.Append(aab[j]);

                    n = j;

                }

                // The first group also inserts "(" before the column so the whole OR chain is
                // wrapped; the original ")" left in b later closes that wrap.
                if (i == 0)
                {
                    curSQL = curSQL.Insert(curSQL.LastIndexOf(last), "(");
                    curSQL = curSQL + hed.ToString().Substring(1);
                }
                else
                {
                    // Each later group starts a new "or <column> in (" clause.
                    curSQL = curSQL + ") or " + last + " in (";
                    curSQL = curSQL + hed.ToString().Substring(1);
                }

            }

            // n becomes the index of the first item not yet written; with 2000 items it is 1998,
            // so items 1998 and 1999 form a final group.
            n = n + 1;

            //如果还没结束。

            if (n < aab.Length)
            {
                StringBuilder hed = new StringBuilder();
                for (int j = n; j < aab.Length; j++)
                {
                    hed.Append(",");
                    hed.Append(aab[j]);
                }

                curSQL = curSQL + ") or " + last + " in (";

                curSQL = curSQL + hed.ToString().Substring(1);

            }


            // Closes the last IN list; with exactly 999 items the result is "(t.id in (...)"
            // followed by this ")".
            curSQL = curSQL + ")";

            return true;

        }

        /// <summary>
        /// 去掉结尾为“,)”的条件（截到最后一个and、or或者where之前）
        /// </summary>
        /// <param name="a"></param>
        private String DelEndDouFu(String a)
        {
            // Repeats until the text no longer ends with ",)", cutting back one condition each
            // time.
            if (!a.Trim().EndsWith(",)"))
            {
                return a;
            }

            //去掉倒数第一个or或者and
            int first = a.ToLower().LastIndexOf(" and ");
            int second = a.ToLower().LastIndexOf(" or ");

            string b = a;
            // The two indexes are equal only when neither " and " nor " or " occurs, and then the
            // cut falls back to " where ".
            if (first == second)
            {
                b = a.Substring(0, a.ToLower().IndexOf(" where "));
            }
            else if (first > second)
            {
                // Cut before whichever connective comes last: "select * from t where a=1 and b in
                // (1,)" becomes "select * from t where a=1".
                b = a.Substring(0, first);
            }
            else
            {
                b = a.Substring(0, second);
            }
            return DelEndDouFu(b);

        }

        /// <summary>
        /// 获取参数的返回值。
        /// 1、先判断输入的参数结构
        /// 2、在判断结果表。
        /// </summary>
        /// <param name="ParamName">参数名称</param>
        /// <param name="Params">定义的参数结构</param>
        /// <returns>参数的值</returns>
        private string GetReplaceValue(string ParamName, SQLParams[] Params, out FieldType curType)
        {
            //判断输入参数
            bool IsFind = false;
            // null means not found; an empty string counts as found and leads to removal of the
            // condition in OPSQL.
            string result = null;
            //转化
            string sParam = ParamName.ToLower().Trim();

            curType = FieldType.None;
            if (Params != null)
            {
                foreach (SQLParams item in Params)
                {
                    // Null entries are skipped, and names are compared trimmed and
                    // case-insensitive.
                    if (item == null)
                    {
                        continue;
                    }

                    if (item.ParamName.Trim().ToLower() == sParam)
                    {
                        // A matching entry with a null value is skipped, so a later entry with the
                        // same name can still supply the value.
                        if (item.ParamValue == null)
                        {
                            continue;
                        }

                        IsFind = true;
                        // The type of the first matching entry that has a value is used for
                        // formatting in GetResultValue.
                        curType = item.curType;
                        result = item.ParamValue.ToString();
                        break;
                    }
                }
            }

            //找到了。
            if (result != null)
            {
                return result;
            }

            //智能获取公共参数的值
            if (publicParams != null)
            {

                // publicParams is searched with the raw name, so its keys must match the case used
                // in the SQL; a value found here comes back with curType None, so its formatting
                // follows the config Kind.
                if (publicParams.Contains(ParamName))
                {
                    return publicParams[ParamName].ToString();
                }
            }

            //判断参数配置
            return GetReplaceForConfig(ParamName);
        }


        /// <summary>
        /// 分割符号  空格 , ()  > <  =  *  + .- /  % ! | & * ' \n /#
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool IsSep(string a)
        {
            //空格
            if (a == " ")
            {
                return true;
            }
            //等于
            else if (a == "=")
            {
                return true;
            }

            //逗号
            else if (a == ",")
            {
                return true;
            }
            //大于
            else if (a == ">")
            {
                return true;
            }
            //小于
            else if (a == "<")
            {
                return true;
            }
            //括号
            else if (a == "(")
            {
                return true;
            }
            else if (a == ")")
            {
                return true;
            }
            //|
            else if (a == "|")
            {
                return true;
            }
            //*
            else if (a == "*")
            {
                return true;
            }
            //&
            else if (a == "&")
            {
                return true;
            }
            //!
            else if (a == "!")
            {
                return true;
            }



            //引号'
            else if (a == "'")
            {
                return true;
            }
            //+
            else if (a == "+")
            {
                return true;
            }
            //-
            else if (a == "-")
            {
                return true;
            }

            //除号
            else if (a == "/")
            {
                return true;
            }

            //% 模糊查询
            else if (a == "%")
            {
                return true;
            }

            //# sql server 查询使用
            else if (a == "#")
            {
                return true;
            }

            //换行
            else if (a == "\n")
            {
                return true;
            }


            // Every other character, including '.', ':', '_', tab and carriage return, continues a
            // name.
            return false;
        }

        /// <summary>
        /// 根据替换后的值和替换前的值，清除头尾多余的串
        /// a=替换前替换串之前的字符串
        /// b=替换后的串加上 替换串之后的字符串
        /// </summary>
        /// <param name="HeadSQL">替换串之前的字符串</param>
        /// <param name="EndSQL">替换串之后的字符串</param>
        public void DelEnableSQL(ref string HeadSQL, ref string EndSQL)
        {

            //去掉前边、后边的“'”符号
            DelS(ref HeadSQL, ref EndSQL, "'");

            //去掉结尾的')' 和前边的'('之间的串
            string d = EndSQL.Trim();
            // Strips the quote pair around the parameter first, so a quoted (':x') is seen with
            // bare brackets.
            if (d != "")
            {
                // "(" before and ")" after means the parameter was the only item in a bracket,
                // such as col in (:x); the bracket is dropped and in becomes "=", so the
                // comparison branch below cuts the condition out.
                if (d.Substring(0, 1) == ")")
                {
                    if (HeadSQL.Trim().EndsWith("("))
                    {
                        EndSQL = d.Substring(1);
                        d = HeadSQL.Trim();
                        HeadSQL = d.Substring(0, d.Length - 1);
                        d = HeadSQL.Trim();

                        if (d.EndsWith(" in", StringComparison.OrdinalIgnoreCase))
                        {
                            d = d.Substring(0, d.Length - 3) + "=";
                            HeadSQL = d;
                        }

                        // A like ( ... ) bracket is treated the same way, becoming "=".
                        if (d.EndsWith(" like", StringComparison.OrdinalIgnoreCase))
                        {
                            d = d.Substring(0, d.Length - 5) + "=";
                            HeadSQL = d;
                        }
                    }

                }
                else
                {
                    // A tail that starts with "union" is left untouched; the checks are
                    // case-sensitive and need more than five characters.
                    if (d.Length > 5)
                    {
                        if (d.Substring(0, 5) == "union")
                        {
                            return;
                        }
                    }
                }
            }

            //去掉前边、后边的“'”符号
            DelS(ref HeadSQL, ref EndSQL, "'");

            //去掉前边、后边的“#”符号
            DelS(ref HeadSQL, ref EndSQL, "#");

            //去掉前边、后边的“%”符号
            DelS(ref HeadSQL, ref EndSQL, "%");

            //去掉前边、后边的“*”符号
            DelS(ref HeadSQL, ref EndSQL, "*");

            //去掉前边、后边的“'”符号
            DelS(ref HeadSQL, ref EndSQL, "'");


            //去掉结尾的字符串的插入方式
            Del(ref HeadSQL, ref EndSQL, "to_date");
            // Removes function calls that wrapped the parameter together with their closing
            // brackets, such as to_date(:x,'yyyy-mm-dd').
            Del(ref HeadSQL, ref EndSQL, "substr");

            //targetsql:to_char(to_date(t32.STARTTIME,'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd')
            Del(ref HeadSQL, ref EndSQL, "to_char");
            // to_date is tried both before and after to_char, so both nesting orders,
            // to_char(to_date( and to_date(to_char(, are unwrapped.
            Del(ref HeadSQL, ref EndSQL, "to_date");

            //去掉结尾的sql语句独立的函数
            DelOtherFuction(ref HeadSQL, ref EndSQL);


            // For name like '%:x%', the quote passes do nothing at first, the % pass strips both %
            // signs, and the second quote pass strips the quotes, leaving "name like" plus the
            // rest; like is now turned into "=".
            if (HeadSQL.Trim().EndsWith(" like", StringComparison.OrdinalIgnoreCase))
            {
                d = HeadSQL.Trim();
                d = d.Substring(0, d.Length - 5) + "=";
                HeadSQL = d;
            }
            //判断替换串之前的字符串是不是以 大于小于结束
            if (IsBackPos(HeadSQL))
            {
                //去掉两边的空格
                HeadSQL = HeadSQL.Trim();

                //去掉结尾的操作符
                HeadSQL = HeadSQL.Substring(0, HeadSQL.Length - 1);
                //替换之前是<= 或者=》或者跟个判断
                ReplaceBefLastSign(ref HeadSQL);


                //去掉两边的空格
                HeadSQL = HeadSQL.Trim();


                // Worked case: head "select * from t where a=1 and b >=" with tail " order by c".
                // The '=' and then the '>' are dropped, the scan cuts back to "where a=1 and ",
                // and TrimLastAndOr below leaves "select * from t where a=1", so the result ends
                // in " order by c".
                TrimEndAndOr(ref HeadSQL);
                TrimBegEnd(ref HeadSQL, ref EndSQL);


                // Handles a parameter that was an argument of a call or list in the condition,
                // once the operator side has been cut.
                DelOtherFuction(ref HeadSQL, ref EndSQL);

                // After these steps the head may end in a bare where, with the tail starting with
                // something other than and/or.
                TrimBegFu(ref HeadSQL,  EndSQL);

                TrimLastAndOr(ref HeadSQL);

                // The steps run twice because removing a bracket pair can expose another and/or or
                // a where followed by and.
                TrimFs(HeadSQL,  ref EndSQL);

                TrimBracket(ref HeadSQL, ref EndSQL);

                TrimLastAndOr(ref HeadSQL);

                TrimFs(HeadSQL,  ref EndSQL);

            }
            else
            {
                //如果最后不以, 开头的不知为何物。
                if (!IsHead(EndSQL))
                {
                    // Handles a parameter on the left of a comparison, as in :x = col; a tail that
                    // does not start with =, > or < is left as it is.
                    return;
                }

                //先去掉空格
                EndSQL = EndSQL.Trim();

                //替换之后去掉第一个。
                EndSQL = EndSQL.Substring(1);

                //将 = 除去。
                ReplaceAfter(ref EndSQL);

                // Substring(1) removed the first operator character and ReplaceAfter a following
                // '=' or '>', so "<=" and ">=" are both gone.
                EndSQL = EndSQL.Trim();
                // An opening quote or # of the right-hand value is skipped so the scan below reads
                // the value itself.
                string tt = EndSQL.Substring(0, 1);
                //查找里的#
                if (tt == "'" || tt == "#")
                {
                    EndSQL = EndSQL.Substring(1);
                }

                //从第一个开始，找到后边显示的非特殊字符串（连同分隔符一起去掉）
                int i = 0;
                // Counts through the right-hand operand and the first separator after it; for "col
                // and b=2" i becomes 4.
                foreach (char a in EndSQL.ToCharArray())
                {
                    if (IsSep(a.ToString()))
                    {
                        i++;
                        break;
                    }

                    i++;
                }

                // Drops the right-hand operand, leaving the next condition, as in "and b=2", for
                // the and/or trimming below.
                EndSQL = EndSQL.Substring(i);


                TrimBegEnd(ref HeadSQL, ref EndSQL);

                DelOtherFuction(ref HeadSQL, ref EndSQL);

                TrimBegFu(ref HeadSQL,  EndSQL);

                TrimLastAndOr(ref HeadSQL);

                TrimBegEnd(ref HeadSQL, ref EndSQL);

                TrimLastAndOr(ref HeadSQL);

                TrimFs(HeadSQL, ref EndSQL);
            }


        }

        /// <summary>
        /// 判断后半部分是不是另一个独立的sql函数，如果是，则清除之
        /// </summary>
        /// <param name="HeadSQL">前部分</param>
        /// <param name="BackSQL">后部分</param>
        public void DelOtherFuction(ref string HeadSQL, ref string BackSQL)
        {
            // Applies only when the tail begins with ")" and the head ends with "," or "(",
            // meaning the parameter was the last argument of a call or list.
            if (BackSQL.Length == 0)
            {
                return;
            }

            //判断结果串的前边是不是右括号，
            if (BackSQL.Trim().Substring(0, 1) != ")")
            {
                return;
            }


            //查看，头串的结尾是否是结束符
            if (!HeadSQL.Trim().EndsWith(",") && !HeadSQL.Trim().EndsWith("("))
            {
                return;
            }


            //去掉括号之后，查看，头串的结尾是逗号分割的，那么头串应该依次往上搜索到，
            //and 或者or 或者 where为止。同时删除之。

            //除去那个头部括号)
            BackSQL = BackSQL.Trim().Substring(1);

            // The condition is cut back to the last " and " or " or ", whichever comes later.
            int first = HeadSQL.ToLower().LastIndexOf(" and ");
            int second = HeadSQL.ToLower().LastIndexOf(" or ");

            string b = HeadSQL;
            // Both indexes are -1 only when neither connective is present; the cut then happens at
            // " where ".
            if (first == second)
            {
                int i = HeadSQL.ToLower().IndexOf(" where ");
                if (i > 0)
                {
                    // "select * from t where f(" with tail ")" becomes "select * from t".
                    b = HeadSQL.Substring(0, i);
                }

                //如果 结束串为 空  说明是括号后边就没有接其他的sql格式，不用添加where


                if (BackSQL.Trim() != "")
                {
                    //where 后边还有其他条件，那么需要重新加where
                    if (i > 0)
                    {
                        // where is added back only if text remains after the bracket and a where
                        // was actually cut.
                        b = b + " where " ;
                    }
                }

            
            }
            else
            {
                if (first > second)
                {
                    b = HeadSQL.Substring(0, first);
                }
                else
                {
                    b = HeadSQL.Substring(0, second);
                }
            }
            HeadSQL = b;
        }

        /// <summary>
        /// 判断是不是以<= =》  > < ,引起的条件判断
        /// </summary>
        /// <param name="EndSQL"></param>
        /// <returns></returns>
        public bool IsHead(string EndSQL)
        {
            // Returns true when the tail, trimmed, starts with =, > or <; an empty or blank tail
            // returns false.
            string tEndSQL = EndSQL.Trim();
            if (tEndSQL == "")
            {
                return false;
            }

            string tttt = tEndSQL.Substring(0, 1);

            if (tttt == "=")
            {
                return true;
            }

            if (tttt == ">")
            {
                return true;
            }

            if (tttt == "<")
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// 判断结尾是不是 = > < 
        /// </summary>
        public bool IsBackPos(string HeadSQL)
        {
            // Only the last character after trimming counts, so head text ending in "=", ">=" or
            // "<" returns true.
            string kkk = HeadSQL.Trim().ToLower();
            string t = kkk.Substring(kkk.Length - 1);
            if (t == "=")
            {
                return true;
            }

            if (t == ">")
            {
                return true;
            }

            if (t == "<")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 除去原串的 <= ,=>
        /// </summary>
        /// <param name="a"></param>
        private void ReplaceBefLastSign(ref string a)
        {
            //判断末尾的字符
            string aa = a.Trim();
            // Called after the final operator character was removed; a '<', '>' or '!' left before
            // it is removed as well, so "<=", ">=" and "!=" disappear completely.
            string bb = aa.Substring(aa.Length - 1);

            //如果是 < , >  ！，那么除去那个字符。
            if (bb == "<" || bb == ">" || bb == "!")
            {
                a = a.Substring(0, a.Length - 1);
            }

        }

        /// <summary>
        /// 将掉后半部分串前边的串除去。
        /// </summary>
        /// <param name="a"></param>
        private void ReplaceAfter(ref string a)
        {
            //判断第一个字符
            String xxx = a.Substring(0, 1);
            //如果是=》，或者《= , > 或者< ，那么除去第一个字符。
            if (xxx == ">" || xxx == "=")
            {
                a = a.Substring(1);
            }

        }

        /// <summary>
        /// 如果后边以)结尾，则去掉(a)的结尾的内容查找第一个结束符号
        /// </summary>
        /// <param name="curStr"></param>
        private void TrimEndAndOr(ref string curStr)
        {
            //查找（之前的串
            int i = -1;
            // Without a closing bracket the scan for the operand's start begins at the end of the
            // string.
            int ii = curStr.Length;
            if (curStr.Trim().EndsWith(")"))
            {
                // When the head ends with ")", ii is moved back to the "(" that balances it, so a
                // whole bracket group counts as one operand.
                ii = curStr.LastIndexOf('(');
                //判断是否是的遇见的(的次数 = 《判断 的次数
                string j = curStr.Substring(ii);
                Regex rm = new Regex(@"[(]");
                Regex rm2 = new Regex(@"[)]");
                int k = rm.Matches(j, 0).Count;
                int m = rm2.Matches(j, 0).Count;

                //如果次数没对上，则继续往下判断，那么ii就需要修改了
                while (k != m)
                {
                    // Steps back to earlier "(" until the substring from ii holds equal counts of
                    // "(" and ")".
                    ii = curStr.Substring(0, ii).LastIndexOf('(');

                    j = curStr.Substring(ii);

                    k = rm.Matches(j, 0).Count;
                    m = rm2.Matches(j, 0).Count;
                }
            }

            //查找以空白为分割符的所有的词组 and or ,not 只有这三个需要去除
            //判断是不是 or and not 结尾的如果是则去掉循环结束。
            //将所有需要包含判断的符号。

            //source: (cpbz.MODELP501=:modelp501 or cpbz.MODELP502=:modelp502 or cpbz.MODELP505=:modelp505) AND q.sampletype=:sampletype
            for (int j = ii - 1; j > 0; j--)
            {
                // Scans back from just before ii to the nearest separator; for "where a=1 and
                // upper(t.c)" it stops at the space before upper, leaving "where a=1 and ".
                if (IsSep(curStr[j].ToString()))
                {
                    i = j;
                    break;
                }
            }

            //除去对应的符号。
            if (i != -1)
            {

                // The separator itself is kept; if none is found before index 0, the string is
                // unchanged.
                curStr = curStr.Substring(0, i + 1);
            }


        }

        /// <summary>
        /// 除去结尾的)串
        /// </summary>
        private void TrimBegEnd(ref string HeadSQL, ref string BackSQL)
        {
            // When the head ends with "(", the bracket pair around the removed condition is
            // dropped.
            string HeadSQL1 = HeadSQL.Trim();
            string BackSQL1 = BackSQL.Trim();

            if (HeadSQL1.Substring(HeadSQL1.Length - 1) == "(")
            {
                //判断后边的(串的结尾是不是)

                if (BackSQL1.Substring(BackSQL1.Length - 1) == ")")
                {
                    HeadSQL = HeadSQL.Trim();
                    // Removes the "(" and the character before it, which in text such as "and ("
                    // is the space.
                    HeadSQL = HeadSQL.Substring(0, HeadSQL.Length - 2);

                    // A closing ")" at the end of the tail takes priority over one at its start.
                    BackSQL = BackSQL.Trim();
                    BackSQL = BackSQL.Substring(0, BackSQL.Length - 1);
                }
                else if (BackSQL1.StartsWith(")"))
                {
                    HeadSQL = HeadSQL.Trim();
                    HeadSQL = HeadSQL.Substring(0, HeadSQL.Length - 2);

                    BackSQL = BackSQL.Trim();
                    BackSQL = BackSQL.Substring(1);
                }
            }

        }

        /// <summary>
        /// 前半部分以where结尾时，如果后半部分不是以and 或者 or 开始，则去掉结尾的where
        /// </summary>
        /// <param name="HeadSQL">前半部分</param>
        /// <param name="BackSQL">后半部分</param>
        private void TrimBegFu(ref string HeadSQL, string BackSQL)
        {
            // Newlines become spaces only for this check; HeadSQL itself keeps them.
            string HeadSQL1 = HeadSQL.Trim().Replace("\n", " ");

            if (HeadSQL1.Trim().EndsWith(" where", StringComparison.OrdinalIgnoreCase))
            {
                HeadSQL = HeadSQL + " ";

                //取得后半部分的第一个词
                string BackSQL1 = BackSQL.Trim();
                int i = BackSQL1.IndexOf(" ");
                // A tail with no space (a single word or nothing) leaves the where, but the added
                // trailing space stays.
                if (i <= 0)
                {
                    return;
                }

                string first = BackSQL1.Substring(0, i).ToLower().Trim();
                // If the tail does not continue with and/or, nothing joins the where to a
                // condition, so the last where is cut; a tail starting with and keeps it, and
                // TrimFs then removes that and.
                if (first != "and" && first != "or")
                {
                    HeadSQL = HeadSQL.Substring(0, HeadSQL.LastIndexOf("where", StringComparison.OrdinalIgnoreCase));
                }
            }

        }

        /// <summary>
        /// 前半部分以(结尾，后半部分以)开始时，去掉这对括号
        /// </summary>
        /// <param name="HeadSQL">前半部分</param>
        /// <param name="BackSQL">后半部分</param>
        private void TrimBracket(ref string HeadSQL, ref string BackSQL)
        {
            //判断第一个字符
            string HeadSQL1 = HeadSQL.Trim();
            string BackSQL1 = BackSQL.Trim();

            if (HeadSQL1.Substring(HeadSQL1.Length - 1) == "(")
            {
                //判断后边的串的开头是不是)

                if (BackSQL1.StartsWith(")"))
                {
                    HeadSQL = HeadSQL.Trim();
                    HeadSQL = HeadSQL.Substring(0, HeadSQL.Length - 2);

                    BackSQL = BackSQL.Trim();
                    BackSQL = BackSQL.Substring(1);
                }
            }

        }

        /// <summary>
        /// 除去结尾的and 或者 or
        /// </summary>
        /// <param name="a">原字符串</param>
        private void TrimLastAndOr(ref string a)
        {
            // The last word is found on a newline-free copy; only a final and or or is removed.
            string b = a.Trim().Replace("\n", " ");
            int i = b.LastIndexOf(" ");
            if (i <= 0)
            {
                return;
            }

            //最后一个词
            string last = b.Substring(i).ToLower().Trim();
            if (last == "and" || last == "or")
            {
                b = a.ToLower();
                // "where a=1 and" gives index 10 for "and", and Substring(0, 9) also drops the
                // space before it, leaving "where a=1".
                i = b.LastIndexOf(last);
                a = a.Substring(0, i - 1);
            }
        }

        /// <summary>
        /// 除去开头的and 或者 or
        /// </summary>
        /// <param name="a">原字符串</param>
        private void TrimFirstAndOr(ref string a)
        {
            string b = a.Trim();
            int i = b.IndexOf(" ");
            if (i <= 0)
            {
                return;
            }

            string first = b.Substring(i).ToLower().Trim();
            if (first == "and" || first == "or")
            {
                b = a.ToLower();
                i = b.IndexOf(first);
                a = a.Substring(i + 1);
            }
        }

        /// <summary>
        /// 前半部分以where或者and结尾时，去掉后半部分开头多余的and 或者 or
        /// </summary>
        /// <param name="HeadSQL">前半部分</param>
        /// <param name="BackSQL">后半部分</param>
        private void TrimFs(string HeadSQL, ref string BackSQL)
        {
            // Handles head ending in " where" followed by a tail starting with and/or.
            string HeadSQL1 = HeadSQL.Trim().Replace("\n", " ");

            if (HeadSQL1.Trim().EndsWith(" where", StringComparison.OrdinalIgnoreCase))
            {
                //取得后半部分的第一个词
                string BackSQL1 = BackSQL.Trim();
                int i = BackSQL1.IndexOf(" ");
                if (i <= 0)
                {
                    return;
                }

                string first = BackSQL1.Substring(0, i).ToLower().Trim();
                // " and b=2 order by c" after a where becomes " b=2 order by c".
                if (first == "and" || first == "or")
                {
                    i = first.Length;
                    BackSQL = BackSQL.Trim().Substring(i + 1);
                    BackSQL = " " + BackSQL;
                }
            }
            else
            {
                // A head ending in "and" with a tail that also starts with "and" loses the three
                // letters of the tail's and.
                if (HeadSQL.Trim().EndsWith("and", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (BackSQL.Trim().StartsWith("and", StringComparison.CurrentCultureIgnoreCase))
                    {
                        BackSQL = BackSQL.Trim().Substring(3);
                    }
                }
            }
        }

        /// <summary>
        /// 除去结尾的where
        /// </summary>
        /// <param name="a">原字符串</param>
        private void TrimEndWhere(ref string a)
        {
            
        string b = a;
            // Strings shorter than five characters cannot end in where.
            if (b.Length < 5) return;
            //判断末尾的五位字符串
            string aa = b.ToLower().Trim();
            // Compares the last five characters of the lowercased, trimmed text, so "select * from
            // t where " becomes "select * from t ".
            string bb = aa.Substring(aa.Length - 5);

            //如果是where 的话除去。
            if (bb == "where")
            {
                a = a.Trim();
                a = a.Substring(0, a.Length - 5);
            }
        }


        /// <summary>
        /// 去掉引号 
        /// </summary>
        /// <param name="a">替换串的前部分字符串</param>
        /// <param name="b">替换串的后部分字符串</param>
        /// <param name="e">需要去掉的字符串</param>
        private void DelS(ref string a, ref string b, string e)
        {
            //如果b的长度为0，那么就不用进行判断了
            if (b == "")
            {
                // Removes one delimiter e that surrounds the parameter; nothing happens when the
                // tail is empty.
                return;
            }

            //获取前部分的最后一个字符
            string bb = a.Trim().Substring(a.Trim().Length - 1);

            //获取后部分的第一个字符
            string aa = b.Trim().Substring(0, 1);

            int i = -1;
            //如果替换的字符是便于查询的一个字符（'）那么将其除去
            if (bb == e)
            {
                // Head ends with e: drop it, then cut the tail through its first e. With head
                // "name='" and tail "' and b=1", the result is "name=" and " and b=1".
                a = a.Trim();
                a = a.Substring(0, a.Length - 1);

                i = b.IndexOf(e);
                if (i == -1)
                {
                    return;
                }
                // If the tail holds no e, only the head is changed.
                b = b.Substring(i + 1);
            }
            else if (aa == e)
            {
                //找到a串中的最后一个。

                b = b.Substring(1);

                // Tail starts with e: drop it, and cut the head at its last e.
                i = a.LastIndexOf(e);
                if (i == -1)
                {
                    return;
                }

                a = a.Substring(0, i);
            }
        }


        /// <summary>
        /// 去掉包住参数的函数调用，连同后边对应的)一起去掉
        /// </summary>
        /// <param name="a">替换串的前部分字符串</param>
        /// <param name="b">替换串的后部分字符串</param>
        /// <param name="e">函数名称</param>
        private void Del(ref string a, ref string b, string e)
        {
            // Removes a call to function e that directly wraps the parameter, as in "d > to_date("
            // with tail ",'yyyy-mm-dd') and b=1".
            int intEn = e.Length;
            if (a.Length < intEn)
            {
                return;
            }

            //除去前后的空字符
            string i = a.Trim().ToLower();

            //判断最后的字符是不是(
            if (i.Substring(i.Length - 1) != "(")
            {
                return;
            }

            //除去空格
            i = i.Substring(0, i.Length - 1).Trim();

            // Compares the characters just before the "(" with the function name,
            // case-insensitive.
            string tt = i.Substring(i.Length - intEn);

            if (tt == e.ToLower())
            {
                // i is the trimmed head without its "("; "where d > to_date" has length 17, and
                // cutting 7 leaves "where d > ".
                a = a.Trim().Substring(0, i.Length - e.Length);

                //判断后边的串中不能这么多)，如果多出这么多，就需要判断，比如 to_char(to_date(t32.STARTTIME,'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd')

                //计算字符串中(出现的次数
                int ddd = b.IndexOf(")");
                string xxx = b.Substring(0, ddd);
                bool hasBraket = true;
                //去得所有( 出现的次数
                int k = 1;
                while (hasBraket)
                {
                    if (xxx.IndexOf("(") != -1)
                    {
                        k++;
                        xxx = xxx.Remove(xxx.IndexOf("("), 1);
                    }
                    else
                    {
                        hasBraket = false;
                    }
                }

                //开始截取后边的字符串，一共截掉))))))) 这么个串.
                xxx = b;
                // With tail ",'yyyy-mm-dd') and b=1", k is 1 and the tail becomes " and b=1"; the
                // loop stops early if it runs out of ")".
                for (int p = 0; p < k; p++)
                {

                    ddd = xxx.IndexOf(")");
                    if (ddd == -1)
                    {
                        break;
                    }

                    xxx = xxx.Substring(ddd + 1);
                }

                b = xxx;
            }
        }

        /// <summary>
        /// 判断是不是参数类型的值为空
        /// </summary>
        /// <param name="ParamCode">参数Key</param>
        /// <returns>为空返回空，不为空返回参数类型</returns>
        private string IsParamTypeEmpty(string ParamCode)
        {

            // The name is placed as a literal in the DataTable.Select filter on the Name column.
            string strWhere = "Name='" + ParamCode + "'";
            //去得参数名称，如果是取不到，那么说明参数没有被定义
            if (!ParameConfig.Tables.Contains("ParameList"))
            {
                // "" means the parameter is not defined, which OPSQL treats the same as a typed
                // parameter.
                return "";
            }
            DataRow[] rows = ParameConfig.Tables["ParameList"].Select(strWhere);

            if (rows.Length == 0)
            {
                //参数没有被定义。
                return "";
            }


            // The text of the Kind column of the first matching row.
            return rows[0]["Kind"].ToString();
        }


        /// <summary>
        /// 根据参数类型格式化替换的结果值
        /// </summary>
        /// <param name="ReplaceStr">替换的结果值</param>
        /// <param name="ParamnName">参数名称</param>
        /// <returns></returns>
        private String GetResultValue(string ReplaceStr, string ParamnName, string QianWeiZhi, FieldType curType)
        {
            // An empty value stays empty so OPSQL can remove the condition.
            if (ReplaceStr == "")
            {
                return "";
            }

            string mmm = "";
            //如果不是空或者是 NULL 等地，那么需要进行一次类型判断
            if (curType == FieldType.None)
            {
                // A type given in SQLParams takes priority; otherwise the config Kind of the
                // parameter is used.
                mmm = IsParamTypeEmpty(ParamnName);
            }
            else
            {
                mmm = GetParamType(curType);
            }
            // With no known kind the value is inserted exactly as given.
            if (mmm == "" || mmm == "")
            {
                return ReplaceStr;
            }
            string result = ReplaceStr;

            switch (mmm)
            {
                // Character values are escaped; quotes are added only when the SQL does not
                // already open one.
                case "字符":
                    //判断
                    if (!QianWeiZhi.Trim().EndsWith("'"))
                    {
                        result = "'" + EscapeLiteral(result) + "'";
                    }
                    else
                    {
                        result = EscapeLiteral(result);
                    }
                    break;
                // A value that parses as a double is inserted bare, anything else becomes an
                // escaped quoted literal.
                case "数字":
                    double curDou = 0;
                    if (!double.TryParse(result, out curDou))
                    {
                        result = "'" + EscapeLiteral(result) + "'";
                    }
                    break;
                // Date values are formatted per database in ConvertoDateField.
                case "日期":
                    //允许使用传入时间来处理

                    result = ConvertoDateField(result, QianWeiZhi);
                    break;
                // Untyped values and any other Kind text are inserted unchanged.
                case "无类型":

                    break;
                default:

                    break;
            }





            return result;
        }

        /// <summary>
        /// 根据传入的FeldType转化一个类型串到，string
        /// </summary>
        /// <param name="curType"></param>
        /// <returns></returns>
        private string GetParamType(FieldType curType)
        {
            // Maps FieldType to the kind strings that GetResultValue switches on; any type not
            // listed counts as untyped.
            string result = "";
            switch (curType)
            {
                case FieldType.VARCHAR:
                case FieldType.VARCHAR2:
                case FieldType.Char:
                case FieldType.Clob:
                    result = "字符";
                    break;
                case FieldType.NUMBER:
                case FieldType.Long:
                    result = "数字";
                    break;
                case FieldType.DATE:
                    result = "日期";
                    break;
                default:
                    result = "无类型";
                    break;
            }

            return result;
        }

        /// <summary>
        /// 将输入的串格式化到日期格式
        /// </summary>
        /// <param name="a">要格式化的值</param>
        /// <param name="k"></param>
        /// <returns></returns>
        private string ConvertoDateField(string a, string k)
        {
            // DBKind.None leaves date values exactly as given.
            if (curDBKind == DBKind.None)
            {
                return a;
            }


            string result = a;
            switch (curDBKind)
            {
                case DBKind.None:

                    break;
                // Oracle dates are wrapped as to_date('value','yyyy-mm-dd hh24:mi:ss'), so the
                // value must be written in that layout.
                case DBKind.Oracle:

                    //判断最后边的字符必须是(
                    if (k.Trim().EndsWith("("))
                    {
                        result = "to_date('" + EscapeLiteral(result) + "','yyyy-mm-dd hh24:mi:ss')";
                    }
                    else
                    {
                        //判断是不是被包含在to_date之中
                        string s = k.Trim();
                        // When the head does not end in "(", its last character is dropped and the
                        // rest is checked for an enclosing to_date, in which case the value is
                        // left unwrapped.
                        s = s.Substring(0, s.Length - 1);
                        if (!s.Trim().ToLower().EndsWith("to_date"))
                        {
                            result = "to_date('" + EscapeLiteral(result) + "','yyyy-mm-dd hh24:mi:ss')";
                        }
                    }
                    break;
                // OLEDB and Access dates are enclosed in # unless the SQL already supplies the
                // opening #; this branch does no escaping.
                case DBKind.OLEDB:
                case DBKind.Access:

                    if (!k.Trim().EndsWith("#"))
                    {
                        result = "#" + result + "#";
                    }
                    break;
                // SQL Server and MySQL dates become quoted, escaped strings unless the SQL already
                // opened a quote.
                case DBKind.SQLServer:
                case DBKind.MySQL:
                    //判断引号
                    if (!k.Trim().EndsWith("'"))
                    {
                        result = "'" + EscapeLiteral(result) + "'";
                    }
                    break;
                case DBKind.SQLAnyWhere:
                    //判断
                    if (!k.Trim().EndsWith("'"))
                    {
                        result = "'" + EscapeLiteral(result) + "'";
                    }
                    break;
                // SQLite dates are wrapped in datetime('...') unless the SQL already contains
                // datetime(' or date(' before the value.
                case DBKind.SQLite:
                    if (!k.Trim().EndsWith("datetime('") && !k.Trim().EndsWith("date('"))
                    {
                        result = "datetime('" + EscapeLiteral(result) + "')";
                    }
                    break;
            }


            return result;
        }



        /// <summary>
        /// 从参数配置中获取参数的默认值，如果存在
        /// </summary>
        /// <param name="ParamName"></param>
        /// <returns></returns>
        private string GetReplaceForConfig(string ParamName)
        {
            // A missing DataSet, no tables, no ParameList table, no matching row or an empty
            // DefaultValue all return null, which OPSQL treats as not found.
            if (ParameConfig == null)
            {
                return null;
            }

            if (ParameConfig.Tables.Count == 0)
            {
                return null;
            }

            string strWhere = "Name='" + ParamName + "'";
            //去得参数名称，如果是取不到，那么说明参数没有被定义
            if (!ParameConfig.Tables.Contains("ParameList"))
            {
                return null;
            }
            DataRow[] rows = ParameConfig.Tables["ParameList"].Select(strWhere);

            if (rows.Length == 0)
            {
                //参数没有被定义。
                return null;
            }

            //取得默认值
            string DefValue = rows[0]["DefaultValue"].ToString();

            if (DefValue == "")
            {
                return null;
            }

            // Only the keywords known to ReplaceStaticValue produce a value; any other
            // DefaultValue text returns null, so the parameter is treated as missing.
            return ReplaceStaticValue(DefValue);
        }

        /// <summary>
        /// 将输入的静态值进行替换
        /// </summary>
        /// <param name="DefValue"></param>
        /// <returns></returns>
        private string ReplaceStaticValue(string DefValue)
        {
            // Keywords are matched exactly and case-sensitively; an unknown keyword returns null.
            string result = null;
            switch (DefValue)
            {
                case "当前日期时间":
                    // Uses the current culture's default date and time format.
                    result = DateTime.Now.ToString();
                    break;
                case "当前日期":
                    result = DateTime.Now.ToShortDateString();
                    break;
                case "当前年月":
                    // Year and month without zero padding, so month three gives YYYY-3.
                    result = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString();
                    break;
                case "当前时间":
                    result = DateTime.Now.ToShortTimeString();
                    break;
                case "本年度":
                case "当前年":
                    result = DateTime.Now.Year.ToString();
                    break;
                case "上年度":
                case "去年":
                    // These give only the year number of the previous or next year.
                    result = DateTime.Now.AddYears(-1).Year.ToString();
                    break;
                case "明年":
                    result = DateTime.Now.AddYears(1).Year.ToString();
                    break;
                case "本月":
                case "当前月":
                    // These give only the month number, so the month before January gives 12 and
                    // the month after December gives 1.
                    result = DateTime.Now.Month.ToString();
                    break;
                case "上月":
                    result = DateTime.Now.AddMonths(-1).Month.ToString();
                    break;
                case "下月":
                    result = DateTime.Now.AddMonths(1).Month.ToString();
                    break;
                case "今天":
                case "当前日":
                    // Only the day of the month, as a number.
                    result = DateTime.Now.Day.ToString();
                    break;
                case "昨天":
                    // The full date and time one day back, not just a day number.
                    result = DateTime.Now.AddDays(-1).ToString();
                    break;
                case "本周一":
                    // DayOfWeek counts Sunday as 0, so (day + 6) % 7 gives the days since Monday:
                    // 0 on Monday, 2 on Wednesday, 6 on Sunday.
                    result = DateTime.Now.AddDays(0 - (Convert.ToInt16(DateTime.Now.DayOfWeek) + 6) % 7).ToShortDateString();
                    break;
                case "本月1号":
                    // The month here is not zero-padded, while the day is always written as 01.
                    result = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01";
                    break;
                case "本年1月1号":
                    result = DateTime.Now.Year.ToString() + "-01-01";
                    break;
                default:
                    break;
            }
            return result;
        }

    }
}
