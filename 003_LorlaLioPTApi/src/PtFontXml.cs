/*
 * Parses a semicolon-separated string such as "fsize:12;style:3" into a Font and a Color, starting
 * from 9 points, black and regular style; that example gives 12 points with style 3, Bold plus
 * Italic.
 */
using System;
using System.Drawing;

namespace LorlaLio.PTApi
{
	/// <summary>
	/// PtFontXml 的摘要说明。
	/// </summary>
	[Serializable]
	public class PtFontXml
	{
		public Font m_Font;
		public Color m_Color;
		public PtFontXml(string XmlStr)
		{
			float fsize=9;
			int fcolor=Color.Black.ToArgb();
			FontStyle fstyle=FontStyle.Regular;
			foreach(string subItem in XmlStr.Split(';'))
			{	
				// Entries shorter than six characters, or with an unknown prefix, are skipped. A
				// later entry of the same kind overrides an earlier one, and a malformed number
				// throws from Convert.
				if(subItem.Length<6)
					continue;
				switch (subItem.Substring(0,6).ToLower())
				{
					case "fsize:":
						fsize=(float)Convert.ToDecimal( subItem.Substring(6));
						break;
					case "color:":
						fcolor=Convert.ToInt32( subItem.Substring(6));
						break;
					case "style:":
						fstyle=(FontStyle)Convert.ToInt16( subItem.Substring(6));
						break;
				}

			}
		
             m_Font=new Font("宋体",fsize,fstyle,GraphicsUnit.Point,(byte)(134));
		     m_Color=Color.FromArgb(fcolor);
		}
	}
}
