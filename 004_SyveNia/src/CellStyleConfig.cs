using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

namespace SyveNia
{
    /// <summary>
    /// 单元格样式配置（C_ExportExcel.GetCellStyle使用）
    /// </summary>
    public class CellStyleConfig
    {
        public string FontName = "宋体";
        public double FontSize = 10;
        public short BoldWeight = 0;
        public short FontColor = HSSFColor.Black.Index;
        public short curBackGroudColorIndex = HSSFColor.White.Index;
        public short curBorderLineColorIndex = HSSFColor.Black.Index;
        public BorderStyle curBorderLineStyle = BorderStyle.Thin;
        public VerticalAlignment curVerAlign = VerticalAlignment.Center;
        public HorizontalAlignment curHorizAlign = HorizontalAlignment.General;
        public bool AutoWrap = false;
        public string CustomFomatStr = "";
        public CellValueFormatStyle curCellValueFormatStyle = CellValueFormatStyle.默认;
    }
}
