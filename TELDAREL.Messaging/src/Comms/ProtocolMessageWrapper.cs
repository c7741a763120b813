/*
 * Base class for protocol adapters that wrap outgoing CommsMessage requests and unwrap incoming
 * responses. Subclasses must supply wrapping, unwrapping, the periodic message list and a
 * repeat-request delay. By default every response counts as final and positive, and any non-null
 * response is accepted as matching its request. A subclass therefore overrides only the checks its
 * protocol needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELDAREL.Messaging;

namespace TELDAREL.Messaging.Comms
{
    public abstract class ProtocolMessageWrapper
    {
        public abstract List<PeriodicMessage> PeriodicMessages { get; set; }
        public abstract int TimingRespRepeatReqDelay { get;}

        public abstract CommsMessage WrapMessage(CommsMessage request);
        public abstract CommsMessage UnwrapMessage(CommsMessage response);

        /// <summary>
        /// Joins the Data of each unwrapped response in list order and passes the byte count as the
        /// length. An empty list gives a zero-length message.
        /// </summary>
        public virtual CommsMessage UnwrapMessages(List<CommsMessage> responses)
        {
            List<byte> payload = new List<byte>();
            foreach(CommsMessage msg in responses)
            {
                payload.AddRange(UnwrapMessage(msg).Data);
            }
            return new CommsMessage(payload.ToArray(), payload.Count);
        }

        public virtual bool IsResponseRepeatRequest(CommsMessage response)
        {
            return false;
        }

        public virtual bool IsResponsePending(CommsMessage response)
        {
            return false;
        }

        public virtual bool IsNegativeResponse(CommsMessage response)
        {
            return false;
        }

        /// <summary>
        /// The default always reports no negative response and leaves the reason empty.
        /// </summary>
        public virtual bool IsNegativeResponse(CommsMessage response, out string reason)
        {
            reason = string.Empty;
            return false;
        }

        /// <summary>
        /// Only checks that both messages are present; their contents are not compared.
        /// </summary>
        public virtual bool ResponseMatchesRequest(CommsMessage requestPayload, CommsMessage response)
        {
            bool belongs = false;
            if ((requestPayload == null) || (response == null))
            {
                belongs = false;
            }
            else
            {
                belongs = true;
            }
            return belongs;
        }

        /// <summary>
        /// Returns this fixed text unless a subclass overrides it.
        /// </summary>
        public virtual string NegativeResponseReason(CommsMessage response)
        {
            return "Undefined";
        }

    }
}
