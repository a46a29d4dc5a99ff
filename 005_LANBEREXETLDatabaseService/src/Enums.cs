/*
 * Two enums: a head, end or neither marker, and four table-match states that carry Description
 * labels.
 */
namespace LANBEREX.ETLDatabaseService
{
	using System.ComponentModel;

	public enum HeadOrEnd
	{
		No,
		Head,
		End
	}
	public enum TableMatchState
	{
		[Description("无法匹配")]
		UnMathch,
		[Description("完全匹配")]
		AllMatch,
		[Description("部分匹配")]
		PartialMatch,
		[Description("错误匹配")]
		ErrMatch
	}
}
