/*
 * Declares two parameterless void delegate types, one for starting force data and one for live
 * data.
 */
using TELDAREL.Messaging;
using TELDAREL.Messaging.Results;
using NLog;

namespace TELDAREL.Protocols.Keyword2k.Services
{
    public delegate void StartForceDataDelegate();
    public delegate void StartLiveDataDelegate();

}
