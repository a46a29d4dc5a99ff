/*
 * Names the styles a cell value can be formatted in; members number from zero in declaration
 * order.
 */
namespace SyveNia
{
    public enum CellValueFormatStyle
    {
        头,
        url,
        时间,
        数字,
        钱,
        百分比,
        中文大写,
        科学计数法,
        默认
    }
}
