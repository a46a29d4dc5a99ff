/*
 * Works out which target primary-key column names must be renamed to source names before a target
 * query condition can run against the source table. The constructor calls InitStatu, which uses
 * the block's table id to fetch the table mapping from the task configuration. From the field
 * mappings it builds a dictionary from target name to source name and sets NeedOp.
 * GetSourceQuerySQL then rewrites condition text with that dictionary, or returns the text
 * unchanged when NeedOp is false.
 */
using System;
using System.Collections.Generic;

using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 查询条件在源和目的转换时主键的替换。
    /// 当查询条件包含主键时，源主键可以和目标主键不相同，因此
    /// 不能简单的使用源查询条件作为目标查询条件使用。
    /// </summary>
    public class DataQueryConditonOp
    {
        /// <summary>
        /// 是否需要替换主键 true 需要替换
        /// </summary>
        public bool NeedOp;
        /// <summary>
        /// 当前执行映射配置信息 由于为唯一实例对象自由进行缓存
        /// </summary>
        private TableMapping curTableMapping;
        /// <summary>
        /// 保存(目标主键，原主键)映射的队列 仅保存如下 条件字段
        ///  1、映射字段中和原主键不想等
        /// </summary>
        private Dictionary<string, string> curPrimaryKeyMapping;
        /// <summary>
        /// 任务配置信息
        /// </summary>
        private CTaskRunInfoStruct curTaskStruct;
        /// <summary>
        /// 当前数据内存块
        /// </summary>
        private CNeedSaveDataBlock curDataBlock;

        /// <summary>
        /// 初始化DataQueryConditonOp
        /// 采用大任务任务管理机制，复用整体配置的内存值，加速运行
        /// </summary>
        /// <param name="curTaskStruct">任务配置信息</param>
        /// <param name="curDataBlock">当前数据内存块</param>
        public DataQueryConditonOp(CTaskRunInfoStruct curTaskStruct, CNeedSaveDataBlock curDataBlock)
        {
            // NeedOp starts true, but InitStatu sets it on every branch before the constructor
            // returns.
            this.NeedOp = true;
            this.curTableMapping = null;
            this.curPrimaryKeyMapping = new Dictionary<string, string>();
            this.curTaskStruct = null;
            this.curDataBlock = null;

            this.curTaskStruct = curTaskStruct;
            this.curDataBlock = curDataBlock;

            // Must run after curTaskStruct and curDataBlock are assigned, because InitStatu reads
            // both.
            this.InitStatu();
        }

        /// <summary>
        /// 初始化状态
        /// </summary>
        private void InitStatu()
        {
            //数据块的主键都为空 则不进行替换操作 (Oracle无主键表也有校对任务)
            if (this.curDataBlock.sourceTablePrimaryInfo.PrimaryFieldList.Count == 0
                && this.curDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count == 0)
            {
                // With no key on either side there is nothing to rename, and the mapping lookup
                // below is skipped.
                this.NeedOp = false;
            }
            else
            {
                //源和目标表转换映射处理
                this.curTableMapping = this.curTaskStruct.GetSpecTableMappingConfig(this.curDataBlock.strTableID);

                //没有配置映射关系
                if (this.curTableMapping.TaskTableFieldMappingConfig.Count == 0)
                {
                    // An empty field mapping list also means no renaming. curPrimaryKeyMapping
                    // stays empty and curTableMapping is still kept.
                    this.NeedOp = false;
                }
                else
                {
                    // Source keys take priority: the target key list is scanned only when the
                    // source table has no key fields.
                    if (this.curDataBlock.sourceTablePrimaryInfo.PrimaryFieldList.Count > 0)
                    {
                        foreach (LorlaLio.DBAccess.PrimaryFieldInfo pdi in this.curDataBlock.sourceTablePrimaryInfo.PrimaryFieldList)
                        {
                            //遍历列字段映射
                            foreach (TableFieldMapping tfm in this.curTableMapping.TaskTableFieldMappingConfig)
                            {
                                // Field names are compared upper-cased, so "Id" and "ID" match.
                                // Here SourceValue is not trimmed, while the next test trims both
                                // sides.
                                if (tfm.SourceValue.ToUpper() != pdi.FieldName.ToUpper())
                                {//非主键字段映射
                                    continue;
                                }
                                // Only keys whose mapped target name differs from the source name
                                // are stored. For example, source ID mapped to target ID adds
                                // nothing, while source ID mapped to target REC_ID adds (REC_ID,
                                // ID). Dictionary.Add throws ArgumentException if the same target
                                // name is added twice.
                                if (tfm.SourceValue.ToUpper().Trim() != tfm.TagetFiledName.ToUpper().Trim())
                                {//主键映射和查询条件主键映射不等情况
                                    //保存(目标主键，原主键)映射
                                    this.curPrimaryKeyMapping.Add(tfm.TagetFiledName, tfm.SourceValue);
                                }
                            }
                        }
                    }
                    else if (this.curDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count > 0)
                    {
                        // Same scan as the source branch, but a mapping is picked when its target
                        // name matches the target key field.
                        foreach (LorlaLio.DBAccess.PrimaryFieldInfo pdi in this.curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
                        {
                            //遍历列字段映射
                            foreach (TableFieldMapping tfm in this.curTableMapping.TaskTableFieldMappingConfig)
                            {
                                if (tfm.TagetFiledName.ToUpper() != pdi.FieldName.ToUpper())
                                {//非主键字段映射
                                    continue;
                                }
                                if (tfm.SourceValue.ToUpper().Trim() != tfm.TagetFiledName.ToUpper().Trim())
                                {//主键映射和查询条件主键映射不等情况
                                    //保存(目标主键，原主键)映射
                                    this.curPrimaryKeyMapping.Add(tfm.TagetFiledName, tfm.SourceValue);
                                }
                            }
                        }
                    }
                    //不存在不相同的映射情况 则设置
                    if (this.curPrimaryKeyMapping.Count == 0)
                    {
                        // Keys exist but all map to identically named columns, so target
                        // conditions can be used as they are.
                        this.NeedOp = false;
                    }
                    else
                    {
                        this.NeedOp = true;
                    }
                }
            }
        }


        /// <summary>
        /// 获取替换目标主键后的查询条件
        /// </summary>
        /// <param name="strTargetQueryCondtion">带替换的查询条件</param>
        /// <returns>替换目标主键后的查询条件</returns>
        public string GetSourceQuerySQL(string strTargetQueryCondtion)
        {
            // Without renaming, the very input string is returned.
            if (!this.NeedOp)
                return strTargetQueryCondtion;
            string strSourceQuerySQL = strTargetQueryCondtion;
            foreach (KeyValuePair<string, string> dict in this.curPrimaryKeyMapping)
            {
                // This is plain, case-sensitive text replacement of "name = ", with one space on
                // each side. With mapping (REC_ID, ID), "REC_ID = 7 and NAME = 'a'" becomes "ID =
                // 7 and NAME = 'a'", while "REC_ID=7" is left unchanged.
                strSourceQuerySQL = strSourceQuerySQL.Replace(dict.Key + " = ", dict.Value + " = ");
            }
            return strSourceQuerySQL;
        }
    }
}
