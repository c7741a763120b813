/*
 * Supplies KWP2000 link defaults for a K-line endpoint started with fast init: ECU, tester and
 * functional addresses, start session value and protocol name. Software checksum handling, fast
 * UART speed and timing override are off, single-line UART is on and parity is null. All values
 * are assigned only in this constructor, and TimingOverrideReqResp is readonly after it.
 */
using System;
using TELDAREL.Kernel.Comms;

using TELDAREL.Kernel.Configuration;

namespace TELDAREL.Protocols.Keyword2k.Configuration
{
  public class KW2kLinkParameters : DefaultParameters
  {
    // Parameterisation that does not match with defaults
    protected readonly System.Boolean? TimingOverrideReqResp;
    // Overridable Defaults
    protected System.Boolean? LinkUARTSingleLine;
    protected System.String LinkUARTParity;
    protected bool LinkUARTFastSpeedEnabled;
    protected bool CommsHandleChecksum;
    protected String LinkEndPointType;

    public KW2kLinkParameters()
    {
      NodeEcuAddress = 0x13;
      NodeTesterAddress = 0xF1;
      NodeFunctionalAddress = 0x6A;
      StartCommsType = "FastInit";
      TimingOverrideReqResp = false;
      LinkUARTSingleLine = true;
      LinkUARTParity = null;
      CommsHandleChecksum = false;
      LinkEndPointType = "KLine";
      LinkUARTFastSpeedEnabled = false;
      CommsProtocolName = "Keyword2000";
      StartCommsSession = 0x86;

    }
  }
}
