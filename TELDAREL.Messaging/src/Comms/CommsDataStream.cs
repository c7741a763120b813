using System;
using System.Collections.Generic;
using System.Threading;
using NLog;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Messaging.Comms
{
	/// <summary>
	/// This class implements communication transaction behaviour between the MCU and the OBDII tool
	/// it is used to encapsulate the data passed around the various layers and control timing etc. via state.
	/// </summary>
	public class CommsDataStream
	{
		private static Logger _logger = LogManager.GetCurrentClassLogger();
		private CommsDataStreamStatus _status;
		private int _currentRxTimeout = 0;
		private int _retries;
		private Int32 _payloadOffset;
		private bool _responseRequired = true;
        public bool ResponseRequired { get { return (this._responseRequired); } }
		private CommsMessage Request = CommsMessage.Empty;
		/// <summary>
		/// Every constructor replaces this with an empty list; Response then gives
		/// CommsMessage.Empty until a reply is added.
		/// </summary>
		private List<CommsMessage> _responses = new List<CommsMessage>() {CommsMessage.Empty}; //Need atleast a null response for comms to work
		private TeldarelResult _error = new TeldarelResult();
		public CommsDataStream() : this(0) { } // Zero == Use protocol defined offset
		//Added to allow for FF messaging where there is no payload offset
	    /// <summary>
	    /// Initializes a new instance of the <see cref="CommsDataStream"/> class.  Defines the data offset to
	    /// be used to retrieve msaked data.  
	    /// </summary>
	    /// <param name="dataPosition">The data position.</param>
	    public CommsDataStream(Int32 dataPosition)
		{
			this._responses = new List<CommsMessage>();
			this._payloadOffset = dataPosition;
			this._retries = 1;
			this._error = new TeldarelResult();
			this._responseRequired = true;
		}

        public CommsDataStream(Int32 dataPosition, bool responseRequired)
        {
            this._responses = new List<CommsMessage>();
            this._payloadOffset = dataPosition;
            this._retries = 1;
            this._error = new TeldarelResult();
            this._responseRequired = responseRequired;
        }

		public CommsMessage[] Responses { get { return this._responses.ToArray(); } }
		public Int32 CurrentRxTimeout
		{
			get { return this._currentRxTimeout; }
			set { this._currentRxTimeout = value; }
		}

		public TeldarelResult ExceptionDetails { get { return this._error; } }
		public Boolean ErrorOccurred 
		{
			get
			{
				// No error object counts as no error.
				if (this._error == null)
					return false;
				return this._error.ErrorOccurred;
			} 
		}
	    /// <summary>
	    /// Returns any error code specified by the HW
	    /// </summary>
	    public UInt32 DeviceReturnCode { get { return this._error.DeviceReturnCode; } }
		/// <summary>
		/// Set the details of any exception that occurred within the communications so that other components
		/// can access and report the details.
		/// </summary>
		/// <param name="error">Exception Details</param>
		public void SetErrorDetail(TeldarelResult error)
		{
			this._error = error;
		}

		/// <summary>
		/// Extracts the MIBENIX reason from the transaction
		/// </summary>
		public String NegativeResponseCodeReason
		{
			get
			{
				// Without a protocol or a reply the reason is an empty string.
				if (this.Response == null || this._protocol == null)
					return String.Empty;
				CommsMessage response = this.ResponsePayload;
				return this._protocol.NegativeResponseReason(response);
			}
		}

		/// <summary>
		/// Extracts the MIBENIX value from the transaction
		/// </summary>
		byte NegativeResponseCodeValue
		{
			get
			{
				Byte MIBENIX = 0;
				// protocol
				if (this.Response != null && this._protocol != null)
				{
					CommsMessage response = this.ResponsePayload;
					// A non-empty payload shorter than three bytes yields its first byte, otherwise its
					// third; for 7F 22 31 this gives 0x31.
					if (response.Length == 0)
						MIBENIX = 0;
					else if (response.Length < 3)
						MIBENIX = response[0];
					else MIBENIX = response[2];
				}
				return MIBENIX;
			}
		}

		private void SetNullResponseError()
		{
			this._status = CommsDataStreamStatus.NullResponse;
			TeldarelResult nre = new TeldarelResult(
				new Exception("No response was received from the module within the maximum timeout period"),
				ExceptionClassification.Severe, 
				ExceptionNumber.Comms_TimeoutFromECU,
				"No data was returned", 
				"");
			// Leaves one empty message in the list, so Count is 1 and Response returns that
			// message.
			this._error = nre;
			// Hmmm... bit odd having the empty message set to a new instance of our one
			this._responses = new List<CommsMessage>() {new CommsMessage()};
		}

		#region ACCESSORS - Payload and subcomponents
		ProtocolMessageWrapper _protocol;

		/// <summary>
		/// Access the protocol which was used to generate this message
		/// </summary>
		public ProtocolMessageWrapper Protocol { set { this._protocol = value; } get { return this._protocol; } }


		/// <summary>
		/// Access just the payload (protocol specific?)
		/// </summary>
		public CommsMessage RequestPayload
		{
			set { this.Request = value; }
			get
			{
				if (this.Request == null)
					return CommsMessage.Empty;
				return this.Request;
			}
		}
		/// <summary>
		/// Access the whole request message, wrapped up.
		/// </summary>
		public CommsMessage FullRequest
		{
			get
			{
				if (this.Request == null || this._protocol == null)
					return CommsMessage.Empty;
				return this._protocol.WrapMessage(this.Request);
			}
		}

		public CommsMessage ResponsePayload
		{
			get
			{
				if (this.Response == null || this._protocol == null)
					return CommsMessage.Empty;
				return this._protocol.UnwrapMessage(this.Response);
			}
		}

		Int32 _dataOffset = 0;
		Boolean _dataOffsetSet = false;
		Int32 _dataOffsetLength = 0;
	    Boolean _fixedPayloadData = false;
	    Byte[] _payloadFixed = new Byte[1];

		public Byte[] ResponsePayloadDataOnly
		{
			get
			{
				// Once a value has been set, it is returned whatever replies arrive.
				if (this._fixedPayloadData)
					return _payloadFixed;

				if (this.Response == null || this._protocol == null)
					return new Byte[0];

				CommsMessage responsePayload = this._protocol.UnwrapMessage(this.Response);
				if (responsePayload.Length == 0)
					return new Byte[0];
                Byte respPayloadPosFirst = responsePayload[0];
                Byte[] data;
                // Drop datapacket
	            if (!_dataOffsetSet)
	            {
	                _dataOffsetLength = responsePayload.Data.Length;
	                switch (respPayloadPosFirst)
	                {
	                    case 0x63: // read memory by address response
	                        _dataOffset = 1;
	                        break;
	                }
	            }
	            // Copies from _dataOffset up to _dataOffsetLength. A 5-byte 0x63 payload gives
	            // offset 1 and 4 bytes; SetNewDataOffset(2, 6) gives the 4 bytes at indexes 2 to
	            // 5.
	            data = new Byte[_dataOffsetLength - _dataOffset];
                Array.Copy(responsePayload.Data, _dataOffset, data, 0, data.Length);
                return data;
			}
		    set
		    {
		        _fixedPayloadData = true;
                _payloadFixed = value;
		    }
		}
		public void SetNewDataOffset(Int32 offset, Int32 length)
		{
			_dataOffsetSet = true;
			_dataOffset = offset;
			_dataOffsetLength = length;
		}
		public CommsMessage[] ResponsesPayload
		{
			get
			{
				if (this._responses == null)
					return new CommsMessage[] {CommsMessage.Empty};
				if (this._protocol == null)
					return new CommsMessage[] { CommsMessage.Empty };

				List<CommsMessage> payloads = new List<CommsMessage>();
				foreach (CommsMessage response in this._responses)
				{
					payloads.Add(this._protocol.UnwrapMessage(response));
				}

				return payloads.ToArray();
			}
		}
		public Int32 Count
		{
			get
			{
				if (this._responses == null)
				{
					// Reading Count with no list also marks the stream NullResponse.
					this._status = CommsDataStreamStatus.NullResponse;
					return 0;
				}
				return this._responses.Count;
			}
		}
		public CommsMessage this[Int32 index]
		{ 
			get
			{
				// An index out of range, a null entry or no protocol gives an empty message, not
				// an exception.
				if (index < 0 || index >= this._responses.Count)
					return CommsMessage.Empty;
				if (this._responses[index] == null || this._protocol == null)
					return CommsMessage.Empty;		

				return this._protocol.UnwrapMessage(this._responses[index]);
			}
		}
		public void LogErrorDetails()
		{
			if (!this.ErrorOccurred)
				return;

			UInt32 rc = this.DeviceReturnCode;
			if (rc != 0)
			{
				// Written as upper-case hex padded to two digits, so 10 appears as 0A.
				_logger.Error("ErrorInfo - Device Response Code {0}:{1}",
					Convert.ToString(rc, 16).PadLeft(2, '0').ToUpper(), 
					this._error.DeviceReturnCodeDetails);
			}
			Byte mibenix = this.NegativeResponseCodeValue;
			// Zero means no code was found, so nothing is logged.
			if (mibenix > 0)
			{
				_logger.Error("ErrorInfo - Control Module MIBENIX Code {0}:{1}",
					Convert.ToString(mibenix, 16).PadLeft(2, '0').ToUpper(),
					this.NegativeResponseCodeReason);
			}
		}
		/// <summary>
		/// Access the 'valid' portions of the response. This is concatenated
		/// out of the responses added to this object. This is where the distiction between different types of
		/// responses (partial vs. whole) is managed.
		/// </summary>
		public CommsMessage FullResponse
		{
			get
			{
				List<Byte> arr = new List<Byte>();
				foreach (CommsMessage response in this._responses)
				{
					if (response.Data.Length == 0)
						continue;
						// Joins the raw data of every stored reply, empty ones skipped; for
						// example replies of 3 and 4 bytes give one 7-byte message.
						arr.AddRange(response.Data);
				}
				if (arr.Count == 0)
					return CommsMessage.Empty;

				return new CommsMessage(arr.ToArray(), arr.Count);
			}
			set
			{
				// A reply whose payload is empty only sets NullResponse. Retry, Pending and
				// other-module replies are dropped too; only rejected and positive replies are
				// added to the list.
				CommsMessage responsePayload = this._protocol.UnwrapMessage(value);
				if(responsePayload.IsEmptyMessage)
				{
					this._status = CommsDataStreamStatus.NullResponse;
					return;
				}

				// The reply still wrapped is checked against the request; anything that does not
				// match counts as another module's reply and is not stored.
				if (this._protocol.ResponseMatchesRequest(this.Request, value))
				{
					if (this._protocol.IsNegativeResponse(responsePayload))
					{
						if (this._protocol.IsResponseRepeatRequest(responsePayload))
						{
							this._status = CommsDataStreamStatus.Retry;
							// Blocks the calling thread for the protocol's repeat delay so the
							// caller can resend straight away.
							Thread.Sleep(this._protocol.TimingRespRepeatReqDelay);
						}
						else
						{
							if (this._protocol.IsResponsePending(responsePayload))
							{
								this._status = CommsDataStreamStatus.Pending;
							}
							else
							{
								this._status = CommsDataStreamStatus.Rejected;
								this.Response = value;
							}
						}
					}
					else
					{
						// Stored before the delegate runs so the delegate sees this reply as
						// Response. Waiting tells the caller to keep reading.
						this.Response = value;
						if (this.IsMoreToReadDelegate != null && this.IsMoreToReadDelegate(this))
						{
							this._status = CommsDataStreamStatus.Waiting;
						}
						else
						{
							this._status = CommsDataStreamStatus.Complete;
						}
					}
				}
                else
                {
                    // Handle cases where responses are from another device.
                    this._status = CommsDataStreamStatus.OtherNodeResponse;
                }
			}
		}
		/// <summary>
		/// Status of the comms request/response object
		/// </summary>
		public CommsDataStreamStatus Status { get { return this._status; } set { this._status = value; } }
		public Int32 Retries { set { this._retries = value; } get { return this._retries; } }
		public delegate Boolean MoreToReadDelegate(CommsDataStream Transaction);
		/// <summary>
		/// Called to generarte multiple responses from comms layer
		/// </summary>
		MoreToReadDelegate _isMoreToRead;
		public CommsDataStream.MoreToReadDelegate IsMoreToReadDelegate
		{
			set { this._isMoreToRead = value; }
			get { return this._isMoreToRead; }
		}
		public delegate Boolean ResponseMatchDelegate(CommsDataStream Transaction, CommsMessage response);
	    /// <summary>
		/// Infinite response reading action
		/// </summary>
		/// <param name="Transaction"></param>
		/// <returns></returns>
		public static Boolean ReadUntilTimeout(CommsDataStream Transaction)
		{
			// Always true, so a stream using this delegate stays Waiting after every positive
			// reply and ends only when reading times out.
			return true;
		}
		#endregion
		/// <summary>
		/// Clears this instance.
		/// </summary>
		/// <returns></returns>
		public TeldarelResult Reset()
		{
			try
			{
				// The request, protocol, offsets and any fixed payload are kept; only the replies,
				// status and error start over. A failure is returned as Recoverable rather than
				// thrown.
				this._responses.Clear();
				this._status = CommsDataStreamStatus.Waiting;
				this._error = new TeldarelResult();
			}
			catch (Exception ex)
			{
				return new TeldarelResult(
					ex,
					ExceptionClassification.Recoverable,
					ExceptionNumber.Comms_TransactionResetFailed,
					"Exception whilst resetting the transaction object",
					""
					);
			}
			return new TeldarelResult();
		}

		public CommsMessage Response
		{
			get
			{
				if (this._responses.Count == 0)
					return CommsMessage.Empty;
				// Always the latest reply. Setting null adds nothing.
				return this._responses[this._responses.Count - 1];
			}
			set
			{ 
				if(value != null)
					this._responses.Add(value);
			}
		}
	    public Byte[] PayloadData { get { return (this.PayloadDataExtract()); } }

		/// <summary>
		/// Extracts request payload data (protocol dependant) from the datastream object.
		/// </summary>
		/// <returns></returns>
		byte[] PayloadDataExtract()
		{
			List<Byte> arr = new List<Byte>();
			foreach (CommsMessage response in this._responses)
			{
				// Each reply adds its bytes from the constructor's data position onward; with
				// position 3, two 8-byte replies give 10 bytes.
				CommsMessage message = response.SubMessage(this._payloadOffset);

				arr.AddRange(message.Data);
			}

			return arr.ToArray();
		}

		public CommsMessage PayloadUnwrapped
		{
			get
			{
				if (this._responses.Count < 1)
					return CommsMessage.Empty;
				return this._protocol.UnwrapMessages(this._responses);
			}
		}

		static string ExtractRequest(string definition, bool request)
		{
			// Field 0 holds the response and field 1 the request; the first two characters of each
			// field are dropped before joining.
			string[] parts = definition.Split(",".ToCharArray());
			int len = definition.Length;
			int count = 0;
			definition.ToUpper();
			// Counts 'X' and 'x' characters.
			foreach (byte c in definition)
			{
				if (c == 88 || c == 120)
					++count;
			}

			int index = 2;
			string resp;
			// When there are fewer of them than fields, field 2 is a row count and that many
			// following fields are appended; otherwise every field from index 2 is appended.
			if (count < parts.GetLength(0))
			{
				for (int i = 0; i < parts.Length; ++i)
					parts[i] = parts[i].Trim();
				if (request)
					resp = parts[1].Substring(2);
				else resp = parts[0].Substring(2);
				for (int row = 0; row < int.Parse(parts[2]); ++row)
				{
					resp += parts[3 + row].Substring(2);
				}
			}
			else
			{
				for (int i = 0; i < parts.Length; ++i)
					parts[i] = parts[i].Trim();
				if (request)
					resp = parts[1].Substring(2);
				else resp = parts[0].Substring(2);
				for (int row = index; row < parts.GetLength(0); ++row)
				{
					resp += parts[row].Substring(2);
				}
			}

			return resp;
		}

		/// <summary>
		/// Sample response filter implementation so that derived classes can just override this
		/// </summary>
		internal CommsMessage responseFilter = new CommsMessage("");
		/// <summary>
		/// Checks whether the latest response starts with the response filter
		/// </summary>
		/// <returns></returns>
		protected virtual Boolean PartiallyMatch()
		{
			// A latest reply shorter than the filter never matches; otherwise the filter must
			// equal the start of its string form.
			if (this.Response.Length < this.responseFilter.Length)
				return false;
			return this.responseFilter.ToString() == this.Response.ToString().Substring(0, this.responseFilter.ToString().Length);
		}

		static Boolean IsKeepAlive(CommsMessage response)
		{
			if (response == null)
				return false;
			if (response.Length < 2)
				return false;
			// Needs at least two bytes, 7F then 3F.
			return (response[0] == 0x7F && response[1] == 0x3F);
		}

        public override bool Equals(object obj)
        {
            var other = obj as CommsDataStream;
            if (other == null) return (false);
            // Only the request and the response filter decide equality; replies and status are
            // ignored.
            if ((!Request.Equals(other.Request)) || (!responseFilter.Equals(other.responseFilter))) return(false);
            return (true);
        }

        /// <summary>
        /// Returns a hash code for this object.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return (base.GetHashCode());
        }
    }
}
