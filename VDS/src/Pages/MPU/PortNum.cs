/*
 * Gives names to three port numbers, two of them the standard HTTP and HTTPS ports.
 */
namespace VDS.Pages.MPU
{
    public enum PortNum
    {
        HTTP = 80,
        HTTPS = 443,
        TCPControlProtocol = 13411,
    }
}
