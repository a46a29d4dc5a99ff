/*
 * Resolves named variables from a TableMappingConfig's VariableConfigList into values, types and
 * SQL parameters. Every lookup scans the list in order and stops at the first match, so with
 * duplicate names only the first entry is read or changed. SetVarValue overwrites the default
 * value inside the shared config object, so every later read through that config sees the new
 * value. Both GetVarValue overloads turn the system markers Now, Now13, Now17 and GUID into the
 * current time in the matching format or a new GUID on each call, and GetSqlParam wraps the typed
 * overload's result.
 */
using System;
using ETLWebInterface;
using TeldeZa;
using LorlaLio.DBAccess;

namespace SyveNia
{
    public class CVariableList
    {
        TableMappingConfig curTableMappingConfig = null;

        public CVariableList(TableMappingConfig curTableMappingConfig)
        {
            this.curTableMappingConfig = curTableMappingConfig;
        }

        /// <summary>
        /// 根据名称修改变量值
        /// </summary>
        /// <param name="strVarName"></param>
        /// <param name="setValue"></param>
        /// <returns></returns>
        public bool SetVarValue(string strVarName, string setValue)
        {
            foreach (VariableConfig varCfg in curTableMappingConfig.VariableConfigList)
            {
                if (varCfg.VarName == strVarName)
                {
                    varCfg.VarDefaultValue = setValue;
                    // Only the first matching entry changes; the method returns false, changing
                    // nothing, when no variable has that name.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 根据名称转换变量默认值
        /// </summary>
        /// <param name="strVarName"></param>
        /// <returns></returns>
        public string GetVarValue(string strVarName)
        {
            string strRet = "";
            foreach (VariableConfig varCfg in curTableMappingConfig.VariableConfigList)
            {
                if (varCfg.VarName == strVarName)
                {
                    strRet = varCfg.VarDefaultValue;
                    break;
                }
            }

            // An unknown name or an empty default returns "" before the marker check.
            if (string.IsNullOrEmpty(strRet))
            {
                return "";
            }
            //将变量值设置为系统值
            switch (strRet)
            {
                // DateTime.Now is formatted again on every call, so two reads of the same Now
                // variable can differ.
                case  VarSysDB.Now:
                    strRet = DateTime.Now.ToString(VarSysDB.hCurrentDateFormat);
                    break;
                case VarSysDB.Now13:
                    strRet = DateTime.Now.ToString(VarSysDB.hDateAndTimeFormat);
                    break;
                case VarSysDB.Now17:
                    strRet = DateTime.Now.ToString(VarSysDB.Formart17);
                    break;
                case VarSysDB.GUID:
                    strRet = MyMethod.GetGUID();
                    break;
                default:
                    break;
            }
            return strRet;
        }

        /// <summary>
        /// 获取变量的值和类型OUT参数，并将变量中系统值转换
        /// level 2
        /// </summary>
        /// <param name="strVarName"></param>
        /// <param name="curFiledType"></param>
        /// <returns></returns>
        public string GetVarValue(string strVarName, ref FieldType curFiledType)
        {
            VariableConfig curVariableConfig = null;
            string strRet = "";
            foreach (VariableConfig varCfg in curTableMappingConfig.VariableConfigList)
            {
                if (varCfg.VarName == strVarName)
                {
                    curVariableConfig = varCfg;
                    break;
                }
            }

            // An unknown name returns "" and leaves curFiledType as the caller set it.
            if (curVariableConfig == null)
            {
                return "";
            }
            strRet = curVariableConfig.VarDefaultValue;

            //将变量值设置为系统值
            switch (strRet)
            {
                case VarSysDB.Now:
                    strRet = DateTime.Now.ToString(VarSysDB.hCurrentDateFormat);
                    break;
                case VarSysDB.Now13:
                    strRet = DateTime.Now.ToString(VarSysDB.hDateAndTimeFormat);
                    break;
                case VarSysDB.Now17:
                    strRet = DateTime.Now.ToString(VarSysDB.Formart17);
                    break;
                case VarSysDB.GUID:
                    strRet = MyMethod.GetGUID();
                    break;
                default:
                    break;
            }

            // DateAndTime and Date map to DATE and ISInt maps to NUMBER; every other type name
            // gives VARCHAR.
            switch (curVariableConfig.VarTypeName)
            {
                case VarSysDB.DateAndTime:
                    curFiledType = LorlaLio.DBAccess.FieldType.DATE;
                    break;
                case VarSysDB.Date:
                    curFiledType = LorlaLio.DBAccess.FieldType.DATE;
                    break;
                case VarSysDB.ISInt:
                    curFiledType = LorlaLio.DBAccess.FieldType.NUMBER;
                    break;
                default:
                    curFiledType = LorlaLio.DBAccess.FieldType.VARCHAR;
                    break;
            }
            return strRet;
        }

        public SQLParams GetSqlParam(string strVarName)
        {
            // Starting at VARCHAR means an unknown name yields a VARCHAR parameter whose value is
            // "".
            LorlaLio.DBAccess.FieldType curFiledType = LorlaLio.DBAccess.FieldType.VARCHAR;
            LorlaLio.DBAccess.SQLParams curSQLParams = new LorlaLio.DBAccess.SQLParams();
            curSQLParams.ParamName = strVarName;
            curSQLParams.ParamValue = this.GetVarValue(strVarName, ref curFiledType);
            curSQLParams.curType = curFiledType;
            return curSQLParams;
        }
    }
}
