/*
 * Describes one subsystem by name, id, version, database configuration id, download settings and
 * flags. It also holds an optional icon bitmap, which SetSysImage decodes from bytes and Dispose
 * releases.
 */
using System;
using System.IO;
using System.Drawing;

namespace LorlaLio.PTApi
{
	[Serializable]
	public class SubSystemInfo:IDisposable
	{
		//子系统名称
		public string SubSysName;
		//子系统编号
		public string SubSysId;
		//Ver
		public string Ver;
		//系统图标
		public string IcoPath;
		private Bitmap ico;
		//子系统数据库配置
		public string DBConfigId;
		//子系统下载配置
		public string DownWebServiceUrl;
		public string DownWebModuleGuid;
		//配置修改时间
		public DateTime Modifydate;
		//字符串用于扩展
		public string Tag;
		//是否启动
		public bool IsEnable;
		public bool IsFromDB=true;
		public string HelpPagePath;
		public SubSystemInfo()
		{
			SubSysName="";
			SubSysId="";
			Ver="";
			IcoPath="";
			DBConfigId="";
			DownWebServiceUrl="";
			DownWebModuleGuid="";
			Modifydate=DateTime.Now;
			Tag="";
			IsEnable=true;
			IsFromDB=true;
			HelpPagePath="";
		}

		public Bitmap SysImage
		{
			get {return ico;}
			set{ico=value;}
		}

		public void SetSysImage(byte[] ImageBytes)
		{
			if(ImageBytes!=null)
			{
				int IcoByteIndex=ImageBytes.Length;
				if(IcoByteIndex>0)
				{
					// The stream is not closed because a Bitmap built from a stream needs the
					// stream to stay open for the bitmap's lifetime. A null or empty array leaves
					// the current icon unchanged.
					MemoryStream stream=new MemoryStream();
					stream.Write(ImageBytes,0,IcoByteIndex);
					stream.Position=0;
					ico=new Bitmap(stream);
				}
			}
		}
		
		public void Dispose()
		{ 
		 if(this.ico!=null)
			this.ico.Dispose();
		}
	}
}
