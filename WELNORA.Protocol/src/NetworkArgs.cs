/*
 * Holds an IP address and a port, both as plain strings, with no parsing or checks in the setters.
 */
namespace WELNORA.Protocol
{
    /// <summary>
    /// 网络参数
    /// </summary>
    public class NetworkArgs
    {
        private string m_ip;

        public string IP
        {
            get { return m_ip; }
            set { m_ip = value; }
        }
        private string m_port;

        public string Port
        {
            get { return m_port; }
            set { m_port = value; }
        }
    }
}
