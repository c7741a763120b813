/*
 * Holds one attribute value for a CAN message or signal, keyed by arbitration id. The value is a
 * send type, cycle time, signal start value or bus type. The string constructor parses a single
 * BA_ line: the count of space-separated parts picks the layout, and the attribute name in the
 * second part picks the field. Only the fields named by that line are set, and the others keep
 * their defaults of 0, null or the enum's zero value. The other constructors take the values
 * directly, and the shorter overloads fill in "CAN" for the bus type and 0 for the start value.
 */
using System;

namespace TELDAREL.Messaging.CanDatabase
{
    public class MessageTiming
    {
        public int ArbitrationId { get; private set; }
        public MessageSendType SendType { get; private set; }
        public int CycleTime { get; private set; }
        public int StartValue { get; private set; }
        public string BusType { get; private set; }
        public string SignalName { get; private set; }

        /// <summary>
        /// Splitting is on single spaces only. A part count other than 3, 5 or 6, or an attribute
        /// name that matches no case, leaves the object at its defaults without raising an error.
        /// Numeric parts that are not decimal integers make Convert.ToInt32 throw.
        /// </summary>
        public MessageTiming(string ba)
        {
            string[] parts = ba.Split(new char[] { ' ' });
            switch (parts.Length)
            {
                //BA_ "BusType" BU_ TCM1;
                case 3:
                    if (parts[1].Trim() == "BusType")
                    {
                        this.BusType = parts[2].Trim();
                    }
                    break;
                //BA_ "GenMsgCycleTime" BO_ 1880711424 100;
                case 5: //note- not 4!
                    if (parts[1].Trim() == "GenMsgSendType")
                    {
                        // The integer is cast straight to the enum, so a number with no named
                        // MessageSendType member is still stored.
                        this.SendType = (MessageSendType)System.Convert.ToInt32(parts[4].Trim());
                        this.ArbitrationId = System.Convert.ToInt32(parts[3].Trim());
                    }
                    if (parts[1].Trim() == "GenMsgCycleTime")
                    {
                        this.CycleTime = System.Convert.ToInt32(parts[4].Trim());
                        this.ArbitrationId = System.Convert.ToInt32(parts[3].Trim());
                    }
                    break;
                //BA_ "GenSigStartValue" SG_ 1880711424 TCM1_Failsafe_B 0;
                case 6: //note- not 5!
                    if (parts[1].Trim() == "GenSigStartValue")
                    {
                        this.SignalName = parts[4].Trim();
                        this.StartValue = System.Convert.ToInt32(parts[5].Trim());
                        this.ArbitrationId = System.Convert.ToInt32(parts[3].Trim());
                    }
                    break;
            }
        }

        public MessageTiming(int arbitrationId, string signalName, string busType, MessageSendType sendType, int cycleTime, int startValue)
        {
            this.ArbitrationId = arbitrationId;
            this.SendType = sendType;
            this.CycleTime = cycleTime;
            this.StartValue = startValue;
            this.SignalName = signalName;
            this.BusType = busType;
        }

        /// <summary>
        /// Same as the full overload except that the bus type is fixed to "CAN".
        /// </summary>
        public MessageTiming(int arbitrationId, string signalName, MessageSendType sendType, int cycleTime, int startValue)
        {
            this.ArbitrationId = arbitrationId;
            this.SendType = sendType;
            this.CycleTime = cycleTime;
            this.StartValue = startValue;
            this.SignalName = signalName;
            this.BusType = "CAN";
        }

        //Assume 0 for start value, and CAN bus.
        public MessageTiming(int arbitrationId, string signalName, MessageSendType sendType, int cycleTime)
        {
            this.ArbitrationId = arbitrationId;
            this.SendType = sendType;
            this.CycleTime = cycleTime;
            this.StartValue = 0;
            this.BusType = "CAN";
            this.SignalName = signalName;
        }
    }
}
