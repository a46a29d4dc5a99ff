/*
 * Holds serializable settings for splitting a table by validity period: an on/off flag, a table
 * name and suffix, fields to skip, and the names of the start and end time columns.
 */
using System;
using System.Collections.Generic;

namespace LorlaLio.DBAccess
{
	/// <summary>
	/// Every field is a bool, string or string list, so the runtime serializer can copy the whole
	/// object.
	/// </summary>
	[Serializable]
	public class DataValidTimePeriod
	{
		private bool _isEnableTimePeriod;

		private string _tableName;

		private string _tableNameSuffix;

		private List<string> _ignoreFields;

		private string _startTimeField;

		private string _endTimeField;

		public bool IsEnableTimePeriod
		{
			get
			{
				return _isEnableTimePeriod;
			}
			set
			{
				_isEnableTimePeriod = value;
			}
		}

		public string TableName
		{
			get
			{
				return _tableName;
			}
			set
			{
				_tableName = value;
			}
		}

		public string TableNameSuffix
		{
			get
			{
				return _tableNameSuffix;
			}
			set
			{
				_tableNameSuffix = value;
			}
		}

		public List<string> IgnoreFields
		{
			get
			{
				return _ignoreFields;
			}
			set
			{
				_ignoreFields = value;
			}
		}

		public string StartTimeField
		{
			get
			{
				return _startTimeField;
			}
			set
			{
				_startTimeField = value;
			}
		}

		public string EndTimeField
		{
			get
			{
				return _endTimeField;
			}
			set
			{
				_endTimeField = value;
			}
		}

		/// <summary>
		/// A new instance has period handling switched on, but its table name is empty until a
		/// caller sets TableName.
		/// </summary>
		public DataValidTimePeriod()
		{
			_isEnableTimePeriod = true;
			_tableName = "";
			_tableNameSuffix = "_history";
			_ignoreFields = new List<string>();
			_startTimeField = "KSRQ";
			_endTimeField = "JSRQ";
		}
	}
}
