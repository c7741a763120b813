/*
 * Flag values equal to System.Net.SecurityProtocolType's, so combined members cast straight to it.
 */
using System;

namespace Honeywell.Common
{
    [Flags]
    public enum NetWorkProtocolType
    {
        SystemDefault = 0,
        Ssl3 = 48,
        Tls = 192,
        Tls11 = 768,
        Tls12 = 3072,
    }
}
