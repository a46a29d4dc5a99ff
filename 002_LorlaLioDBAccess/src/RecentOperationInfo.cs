/*
 * Keeps an in-memory, serializable list of operation records, each holding a type, message, redo
 * SQL, rollback SQL and time. Each Add overload builds a new OperationRecord and sets more of its
 * fields than the last. Any field not passed keeps the OperationRecord constructor's default: the
 * creation time, Select and empty strings.
 */
using System;
using System.Collections.Generic;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 最近操作
    /// </summary>
    [Serializable]
    public class RecentOperationInfo
    {
        /// <summary>
        /// Created in the constructor; Add and Clear assume it is not null, and because the field
        /// is public a caller can replace it.
        /// </summary>
        public List<OperationRecord> Records;
        public void Clear()
        {
            Records.Clear();
        }
        public void Add(OperationRecord item)
        {
            Records.Add(item);
        }
        public void Add(List<OperationRecord> items)
        {
            Records.AddRange(items);
        }
        public void Add(OperationType m_Type, string m_MsgInfo)
        {
            OperationRecord lo_OpRecord = new OperationRecord();
            lo_OpRecord.Type = m_Type;
            lo_OpRecord.MsgInfo = m_MsgInfo;
            Records.Add(lo_OpRecord);
        }
        public void Add(OperationType m_Type, string m_MsgInfo, string m_RedoSql)
        {
            OperationRecord lo_OpRecord = new OperationRecord();
            lo_OpRecord.Type = m_Type;
            lo_OpRecord.MsgInfo = m_MsgInfo;
            lo_OpRecord.RedoSql = m_RedoSql;
            Records.Add(lo_OpRecord);
        }
        public void Add(OperationType m_Type, string m_MsgInfo, string m_RedoSql, string m_RollbackSql)
        {
            OperationRecord lo_OpRecord = new OperationRecord();
            lo_OpRecord.Type = m_Type;
            lo_OpRecord.MsgInfo = m_MsgInfo;
            lo_OpRecord.RedoSql = m_RedoSql;
            lo_OpRecord.RollbackSql = m_RollbackSql;
            Records.Add(lo_OpRecord);
        }
        /// <summary>
        /// Only this overload sets an explicit time; the others keep the DateTime.Now taken when
        /// the record is constructed.
        /// </summary>
        public void Add(OperationType m_Type, string m_MsgInfo, string m_RedoSql, string m_RollbackSql, DateTime m_OperationTime)
        {
            OperationRecord lo_OpRecord = new OperationRecord();
            lo_OpRecord.Type = m_Type;
            lo_OpRecord.MsgInfo = m_MsgInfo;
            lo_OpRecord.RedoSql = m_RedoSql;
            lo_OpRecord.RollbackSql = m_RollbackSql;
            lo_OpRecord.OperationTime = m_OperationTime;
            Records.Add(lo_OpRecord);
        }
        public RecentOperationInfo()
        {
            Records = new List<OperationRecord>();
        }
    }
    /// <summary>
    /// 操作记录
    /// </summary>
    [Serializable]
    public class OperationRecord
    {
        /// <summary>
        /// Strings start empty and the time is the moment of construction, so a record from any Add
        /// overload has non-null text unless a caller passes null.
        /// </summary>
        public OperationRecord()
        {
            OperationTime=DateTime.Now;
            MsgInfo="";
            Type = OperationType.Select;
            RedoSql="";
            RollbackSql="";
        }
 
        public DateTime OperationTime;
        public string MsgInfo;
        public OperationType Type;
        public string RedoSql;
        public string RollbackSql;
    }
}
