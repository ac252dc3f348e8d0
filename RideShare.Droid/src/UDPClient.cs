/*
 * Sends UDP datagrams to one endpoint, given to SetEndpoint as an IP literal or a host name. One
 * IPv4 datagram socket is created up front and used with SendTo for every message, so the socket
 * is never connected. A failed send resolves the endpoint again before throwing.
 */
using System;
using System.Net;
using System.Net.Sockets;
using RideShare.Core;

namespace RideShare.Droid
{
    public class UDPClient : IUDPClient
    {
        private Socket udpConnection;
        private IPAddress ipAddress;
        private int port;
        private IPEndPoint ipEndPoint;
        /// <summary>
        /// The original host string is kept so that Send can resolve it again after a failure.
        /// </summary>
        private string ipStr = string.Empty;

        public UDPClient()
        {
            udpConnection = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        }

        public bool IsConnected { get { return udpConnection.Connected; } }

        public void SetEndpoint(string ipAddress, int port)
        {
            this.ipStr = ipAddress;
            this.port = port;
            try
            {
                this.ipAddress = IPAddress.Parse(ipAddress);
            }
            catch (Exception)
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(ipAddress);
                if (hostEntry.AddressList != null && hostEntry.AddressList.Length > 0)
                {
                    this.ipAddress = hostEntry.AddressList[0];
                }
            }

            if (this.ipAddress != null)
            {
                this.ipEndPoint = new IPEndPoint(this.ipAddress, port);
            }
        }

        public void Send(byte[] message)
        {
            int bytesSent = 0;

            try
            {
                // If SendTo throws, bytesSent stays 0 and the endpoint is resolved again for the
                // next call.
                bytesSent = udpConnection.SendTo(message, ipEndPoint);
            } catch(Exception) 
            {
                SetEndpoint(ipStr, port);
            }

            // A failed send of a 100-byte message ends here with "100 bytes expected, 0 bytes
            // sent".
            if (bytesSent != message.Length) {
                throw new Exception(String.Format("Data not sent, {0} bytes expected, {1} bytes sent", message.Length, bytesSent));
            }
        }

        public void Close()
        {
            // SendTo never connects the socket, so it is closed whether or not it is connected.
            if (udpConnection != null)
            {
                udpConnection.Close();
            }
        }
    }
}
