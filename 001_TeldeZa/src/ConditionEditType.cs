/*
 * Four ways a condition value is edited, numbered 0 to 3.
 */
using System;

namespace TeldeZa
{
    /// <summary>
    /// 数据编辑类型
    /// </summary>
    public enum ConditionEditType
    {
        String = 0,
        Number = 1,
        NY = 2,
        Date = 3
    }
}
