using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace TeldeZa.RemoteImport
{
    /// <summary>
    /// 远程注册信息Web服务的客户端代理（未配置服务地址时调用即失败）
    /// </summary>
    [WebServiceBinding(Name = "OPWebServerSoap", Namespace = "http://tempuri.org/")]
    public class OPWebServer : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/ExecSql")]
        public bool ExecSql(string StrSql, ref string ErrInfo)
        {
            object[] results = this.Invoke("ExecSql", new object[] { StrSql, ErrInfo });
            ErrInfo = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDataSet")]
        public DataSet GetDataSet(string StrSql)
        {
            object[] results = this.Invoke("GetDataSet", new object[] { StrSql });
            return (DataSet)results[0];
        }
    }
}
