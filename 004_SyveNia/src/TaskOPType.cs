/*
 * Lists the task operations, each pinned to an explicit value from 0 to 2.
 */
namespace SyveNia
{
    public enum TaskOPType
    {
        Start =0,
        Stop =1,
        GetCurTaskInfo =2,
    }
}
