using System;
using System.Net;
using System.Net.Sockets;
using Qualetro;

/// <summary>
/// The network time: the offset of the NTP servers' clock (Qualetro.NTPServers) from the local clock.
/// Synchronize asks the servers in turn and keeps the first answer; the manager is initialized once one answered.
/// </summary>
public sealed class TimeManager : SingletonClass<TimeManager>
{
    private const int NTP_PORT = 123;
    private const int TIMEOUT = 1000;

    private TimeSpan offset;

    public bool IsInitialized { get; private set; }

    public void Synchronize()
    {
        foreach (string server in NTPServers.Instance.globalServers)
        {
            try
            {
                offset = Request(server) - DateTime.UtcNow;
                IsInitialized = true;
                return;
            }
            catch (SocketException)
            {
            }
        }
    }

    // An SNTP request; the answer's transmit time stamp counts seconds since 1900 and their 2^32th parts.
    private static DateTime Request(string server)
    {
        byte[] data = new byte[48];
        data[0] = 0x1B;
        using (UdpClient client = new UdpClient())
        {
            client.Client.ReceiveTimeout = TIMEOUT;
            client.Connect(server, NTP_PORT);
            client.Send(data, data.Length);
            IPEndPoint remote = null;
            data = client.Receive(ref remote);
        }
        ulong seconds = (ulong)data[40] << 24 | (ulong)data[41] << 16 | (ulong)data[42] << 8 | data[43];
        ulong fraction = (ulong)data[44] << 24 | (ulong)data[45] << 16 | (ulong)data[46] << 8 | data[47];
        return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(seconds * 1000 + fraction * 1000 / 0x100000000UL);
    }
}
