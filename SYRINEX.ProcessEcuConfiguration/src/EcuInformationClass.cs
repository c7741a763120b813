/*
 * Holds an ECU's communication settings: protocols, baud rate, request and response IDs, timing
 * values, security level, algorithm number, index, pins and configuration version bytes. SetValue
 * copies them from an EcuInformationStruct and replaces both lists rather than adding to them. The
 * protocol fields start as ISO14229 and ISO11898 until SetValue sets them.
 */
using System;
using System.Collections.Generic;

namespace SYRINEX.ProcessEcuConfiguration
{
    public class EcuInformationClass
    {
        internal void SetValue(EcuInformationStruct inputValue)
        {
            Baudrate = inputValue.Baudrate;
            AlgorithmNumber = inputValue.AlgorithmNumber;
            ApplicationProtocolType = inputValue.ApplicationProtocolType;
            // Clearing first means calling SetValue again replaces the version bytes instead of
            // adding to them. The list takes every byte of ConfigVersion.
            ECFFileVersion.Clear();
            ECFFileVersion.AddRange(inputValue.ConfigVersion);
            ECUIndex = inputValue.ECUIndex;
            ECUName = inputValue.ECUName;
            P2StarTime = inputValue.P2StarTime;
            P2Time = inputValue.P2Time;
            PhsicalProtocolType = inputValue.PhsicalProtocolType;
            Pins.Clear();
            // Only the first PINNumber entries of PIN are kept, so PINNumber must not be larger
            // than the PIN array.
            for (int i = 0; i < inputValue.PINNumber; i++)
            {
                Pins.Add(inputValue.PIN[i]);
            }
            RequestID = inputValue.RequestID;
            ResponseID = inputValue.ResponseID;
            S3Time = inputValue.S3Time;
            SecurityLevel = inputValue.SecurityLevel;
        }
        public string ECUName = string.Empty;
        public APPLICATIONPROTOCOLTYPE ApplicationProtocolType = APPLICATIONPROTOCOLTYPE.ISO14229;
        public PHSICALPROTOCOLTYPE PhsicalProtocolType = PHSICALPROTOCOLTYPE.ISO11898;
        public List<byte> Pins = new List<byte>();
        public UInt32 Baudrate = 0;
        public UInt32 RequestID = 0;
        public UInt32 ResponseID = 0;
        public UInt32 P2Time = 0;
        public UInt32 P2StarTime = 0;
        public UInt32 S3Time = 0;
        public byte SecurityLevel = 0;
        public byte AlgorithmNumber = 0;
        public byte ECUIndex = 0;
        public List<byte> ECFFileVersion = new List<byte>();
    }
}
