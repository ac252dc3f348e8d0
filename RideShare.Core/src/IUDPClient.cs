namespace RideShare.Core {
  /// <summary>
  /// Contract for objects that be used by the core to send UDP packages.
  /// </summary>
  public interface IUDPClient {
    /// <summary>
    /// Sets the endpoint.
    /// </summary>
    /// <param name="ipAddress">Ip address.</param>
    /// <param name="port">Port.</param>
    void SetEndpoint(string ipAddress, int port);

    /// <summary>
    /// Send the specified message.
    /// </summary>
    /// <param name="message">Message.</param>
    void Send(byte[] message);

    /// <summary>
    /// Close this instance.
    /// </summary>
    void Close();
  }
}
