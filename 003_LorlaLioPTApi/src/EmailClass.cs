using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace LorlaLio.PublicModule.EmailClass
{
    /// <summary>
    /// 代理类型（EmailConfig.xml 的 Type 列）
    /// </summary>
    public enum ProxyType
    {
        Auth = 0,
        Http = 1,
        No = 2,
        Socks = 3
    }

    /// <summary>
    /// 发送邮件用的代理
    /// </summary>
    public class ProxyInfo
    {
        public string ProxyIp;
        public int ProxyPort;
        public string ProxyUser;
        public string ProxyPassWord;
        public ProxyType Type;
    }

    /// <summary>
    /// 通过 SMTP 服务器发送邮件
    /// </summary>
    public class SendEmailClass
    {
        private string m_Server;
        private int m_Port;

        public SendEmailClass(string Server, int Port, ProxyInfo Proxy)
        {
            m_Server = Server;
            m_Port = Port;
            //System.Net.Mail 不经代理，直接连接邮件服务器，Proxy 不起作用
        }

        /// <summary>
        /// 以发件人账号登录并发送一封邮件，AttachFiles 为附件文件路径
        /// </summary>
        public void SendEmailFunction1(string From, string FromPwd, string FromName, string To, string Title, string Body, List<string> AttachFiles)
        {
            using (MailMessage msg = new MailMessage())
            using (SmtpClient client = new SmtpClient(m_Server, m_Port))
            {
                msg.From = new MailAddress(From, FromName, Encoding.UTF8);
                msg.To.Add(To);
                msg.Subject = Title;
                msg.SubjectEncoding = Encoding.UTF8;
                msg.Body = Body;
                msg.BodyEncoding = Encoding.UTF8;
                msg.IsBodyHtml = true;
                foreach (string file in AttachFiles)
                    msg.Attachments.Add(new Attachment(file));
                client.Credentials = new NetworkCredential(From, FromPwd);
                client.Send(msg);
            }
        }
    }
}
