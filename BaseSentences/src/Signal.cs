/*
 * Describes one field of a request or response message by 1-based byte position, bit offset and
 * bit length, with its content taken from a constant byte list or from a DOP. ImportXml reads
 * these settings and resolves the DOP through the owning step. FillRequestData packs the field
 * into a request buffer with SetBigFormatedArray. SetValueByResonse cuts the field out of a
 * response with GetBigFormatedArray and hands it to the DOP. Multi-byte values are
 * most-significant byte first.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
namespace BaseSentences
{
    /// <summary>
    /// 信号类
    /// </summary>
    public class Signal
    {
        /// <summary>
        /// 字节位置,从1开始
        /// </summary>
        public uint ByteStart
        {
            get { return m_ByteStart; }
            set { m_ByteStart = value; }
        }
        /// <summary>
        /// The defaults describe an 8-bit constant at bit 0 of the second byte.
        /// </summary>
        private uint m_ByteStart = 2;
        /// <summary>
        /// 位位置，从0开始
        /// </summary>
        public uint BitStart
        {
            get { return m_BitStart; }
            set { m_BitStart = value; }
        }
        private uint m_BitStart = 0;
        /// <summary>
        /// 信号的长度。
        /// 当此值为0时，其具体长度为  响应消息的长度-字节位置-位位置 的值
        /// </summary>
        public uint BitLength
        {
            get { return m_BitLength; }
            set { m_BitLength = value; }
        }
        private uint m_BitLength = 8;

        /// <summary>
        /// 常数
        /// </summary>
        public List<byte> ConstValue
        {
            get { return m_ConstValue; }
            set { m_ConstValue = value; }
        }
        private List<byte> m_ConstValue = new List<byte>();

        /// <summary>
        /// 信号是否为常数。True:常数;False:变量
        /// </summary>
        public bool IsConst
        {
            get { return m_IsConst; }
            set { m_IsConst = value; }
        }
        private bool m_IsConst = true;


        private string m_DOPName = string.Empty;
        private DOPStep m_Dop = null;

        internal void ImportXml(XmlNode node, ServiceStep step)
        {
            // TryParse writes 0 or false into the field when an attribute is missing or malformed,
            // so the field defaults only survive when ImportXml is never called.
            uint.TryParse(CommonBaseSentences.LoadAttributeValue(node, "BytePosition"), out m_ByteStart);
            uint.TryParse(CommonBaseSentences.LoadAttributeValue(node, "BitPosition"), out m_BitStart);
            uint.TryParse(CommonBaseSentences.LoadAttributeValue(node, "BitLength"), out m_BitLength);
            bool.TryParse(CommonBaseSentences.LoadAttributeValue(node, "IsConst"), out m_IsConst);
            string attributeValue = "";
            if (m_IsConst)
            {
                attributeValue = CommonBaseSentences.LoadAttributeValue(node, "ConstValue");
                // The byte count is half the untrimmed text length, so a four-character value asks
                // for two bytes and surrounding spaces add to the count.
                m_ConstValue = CommonBaseSentences.GetByteArray(attributeValue.Trim(), (uint)attributeValue.Length / 2);
            }
            else
            {
                // Without an owning step, a variable signal has no DOP: FillRequestData
                // contributes only zero bytes for it, and SetValueByResonse does nothing.
                if(step != null)
                {
                    attributeValue = CommonBaseSentences.LoadAttributeValue(node, "DOP-Ref");
                    m_DOPName = attributeValue;
                    m_Dop = step.FindDop(m_DOPName);
                }
               
            }
        }
        /// <summary>
        /// Takes the constant or DOP bytes, pads or trims them at the front to ceil(BitLength/8)
        /// bytes, then ORs them into requestData. For BitLength 12, DOP bytes [01,02,03] become
        /// [02,03] and [05] becomes [00,05].
        /// </summary>
        internal void FillRequestData(ref List<byte> requestData)
        {
            List<byte> fieldBytes = new List<byte>();
            if (IsConst)
            {
                fieldBytes.AddRange(ConstValue);
            }
            else
            {
                if (m_Dop != null)
                {
                    fieldBytes = m_Dop.GetBytes();
                }
            }

            // Pads the request with zeros to ByteStart-2 entries; SetBigFormatedArray then grows
            // it further to cover the field.
            while ((int)(ByteStart - 2) > requestData.Count)
            {
                requestData.Add(0x00);
            }
            int fieldLength = (int)(BitLength + 7) / 8;
            // BitLength 0 gives a length of 0 here, which means the value's own byte count is used
            // unchanged.
            if (fieldLength == 0)
            {
                fieldLength = fieldBytes.Count;
            }
            while (fieldBytes.Count < fieldLength)
            {
                fieldBytes.Insert(0, 0);
            }
            while (fieldBytes.Count > fieldLength)
            {
                fieldBytes.RemoveAt(0);
            }
            SetBigFormatedArray(requestData, fieldBytes.ToArray());
        }
        /// <summary>
        /// Constants and unresolved DOPs are left alone; otherwise the field is extracted from the
        /// whole response and passed to the DOP as a byte list.
        /// </summary>
        internal void SetValueByResonse(List<byte> responseData)
        {
            if (IsConst || m_Dop == null)
            {
                return;
            }
            // A zero BitLength is replaced for good by the bits remaining after the field's start,
            // and later responses reuse it. For a 10-byte response with ByteStart 3 and BitStart 0
            // that is 80 - 16 = 64 bits.
            if (m_BitLength == 0)
            {
                m_BitLength = GetReBitlength(responseData.Count * 8);
            }
            byte[] signalBytes = null;
            GetBigFormatedArray(responseData.ToArray(), out signalBytes);
            List<byte> signalByteList = new List<byte>();
            signalByteList.AddRange(signalBytes);

            m_Dop.SetResponse(signalByteList);

        }

        private uint GetReBitlength(int BitlengthOfResponse)
        {
            if (BitLength != 0)
            {
                return BitLength;
            }
            // This goes negative when the response ends before the field starts; it is clamped to
            // 0 below.
            int remainingBits = BitlengthOfResponse - ((int)ByteStart - 1) * 8 - (int)BitStart;

            if (remainingBits < 0)
            {
                return 0;
            }
            return (uint)remainingBits;
        }

        /// <summary>
        /// Reads BitLength bits into ceil(BitLength/8) bytes, filling the output from its last byte
        /// backward while walking input bytes from the field's end toward its start. Each byte is
        /// shifted right by BitStart, and the preceding byte's bits are added above it. Example:
        /// ByteStart 2, BitStart 0, BitLength 12 on [0x10,0xAB,0xCD] takes 0xCD whole, then masks
        /// 0xAB to its low 4 bits, giving [0x0B,0xCD].
        /// </summary>
        protected void GetBigFormatedArray(byte[] InData, out byte[] pDataBuffer)
        {
            uint Startbyte = m_ByteStart - 1;
            int BitLengthForCalculator = (int)m_BitLength;
            int BitLengthNeen = ((int)((m_BitLength + 7) / 8));
            int StartByteNeed = (int)((m_BitLength + m_BitStart + 7) / 8);
            int startbit = (int)(m_BitStart);
            int coverbit = 8 - startbit;
            pDataBuffer = new byte[BitLengthNeen];
            int pdatabuffer = BitLengthNeen - 1;
            for (int i = StartByteNeed - 1; i >= 0; i--)
            {
                // An input byte past the response's end leaves its output byte zero and still
                // counts 8 bits off the remaining length.
                if ((Startbyte + i) >= InData.Length)
                {
                    pdatabuffer--;
                    BitLengthForCalculator = BitLengthForCalculator - 8;
                    if (pdatabuffer < 0)
                    {
                        break;
                    }
                    continue;
                }

                int base0 = InData[Startbyte + i];
                base0 = base0 >> startbit;
                int base1;
                if (coverbit < BitLengthForCalculator)
                {
                    base1 = BitLengthForCalculator - coverbit;
                    if (startbit >= base1)
                    {
                        int base2 = InData[Startbyte + i - 1];
                        base2 = base2 & ((1 << base1) - 1);
                        base0 = base0 + ((byte)(base2 << coverbit));
                        BitLengthForCalculator = 0;
                        pDataBuffer[pdatabuffer] = ((byte)base0);
                        break;
                    }
                    if (0 != startbit)
                    {
                        int base2 = InData[Startbyte + i - 1];
                        base0 = base0 + ((byte)(base2 << coverbit));
                    }

                    BitLengthForCalculator = BitLengthForCalculator - 8;
                    pDataBuffer[pdatabuffer] = ((byte)base0);
                }
                else
                {
                    base1 = BitLengthForCalculator;
                    base0 = base0 & ((1 << base1) - 1);
                    BitLengthForCalculator = 0;
                    pDataBuffer[pdatabuffer] = ((byte)base0);

                    break;
                }
                pdatabuffer--;
            }

        }

        /// <summary>
        /// ORs InArray into OutData starting at index ByteStart-1, growing the list as needed. With
        /// BitStart 0, bytes go straight across and the first input byte is masked to the leftover
        /// bits. For ByteStart 2 and BitLength 12, [0x0B,0xCD] on an empty list gives
        /// [0x00,0x0B,0xCD]. With a nonzero BitStart, each byte is shifted up by BitStart and its
        /// overflow is carried into the preceding output byte.
        /// </summary>
        private void SetBigFormatedArray(List<byte> OutData, byte[] InArray)
        {
            int shiftBit = (int)(BitStart);
            int bitofcarry = 8 - shiftBit;

            int bitlengthfor = BitLength != 0 ? (int)BitLength : InArray.Length * 8;
            int BytelengthNeed = (int)(bitlengthfor - BitStart + 7) / 8;
            while (OutData.Count < ByteStart + BytelengthNeed - 1)
            {
                OutData.Add(0x00);
            }
            if (shiftBit != 0)
            {
                List<byte> tmpOutData = new List<byte>();
                int carry = 0;
                for (int i = InArray.Length - 1; i >= 0; i--)
                {

                    int agg;
                    if (bitlengthfor <= bitofcarry)
                    {
                        agg = InArray[i] & ((1 << bitlengthfor) - 1);
                        agg = (agg << shiftBit) + carry;
                        tmpOutData.Add((byte)agg);
                        bitlengthfor = 0;
                        break;
                    }
                    if (bitlengthfor > 8)
                    {
                        agg = (InArray[i] << shiftBit) + carry;
                        carry = InArray[i] >> bitofcarry;
                        bitlengthfor = bitlengthfor - 8;
                        tmpOutData.Add((byte)agg);
                    }
                    else
                    {
                        agg = (InArray[i] << shiftBit) + carry;
                        bitlengthfor = bitlengthfor - bitofcarry;
                        tmpOutData.Add((byte)agg);
                        carry = InArray[i] >> bitofcarry;
                        carry = carry & ((1 << bitlengthfor) - 1);
                        tmpOutData.Add((byte)carry);
                    }
                }
                // Shifted bytes were collected lowest first, so they are written back in reverse
                // order starting at index ByteStart-1.
                int tmpbytestart = (int)m_ByteStart - 1;
                for (int i = tmpOutData.Count - 1; i >= 0; i--)
                {
                    if (tmpbytestart < 0)
                    {
                        continue;
                    }
                    if (OutData.Count > tmpbytestart)
                    {
                        byte returnvalue = OutData[tmpbytestart];
                        byte attachValue = tmpOutData[i];
                        OutData[tmpbytestart] = (byte)(returnvalue | attachValue);
                    }
                    else
                    {
                        OutData.Add(tmpOutData[i]);
                    }
                    tmpbytestart++;
                }
            }
            else
            {
                for (int i = InArray.Length - 1; i >= 0; i--)
                {
                    int bytestart = i + (int)m_ByteStart - 1;
                    if (bytestart < 0)
                    {
                        continue;
                    }
                    byte inByte = InArray[i];
                    if (bitlengthfor < 8)
                    {
                        inByte = ((byte)(inByte & ((1 << bitlengthfor) - 1)));
                        bitlengthfor = 0;
                    }
                    else
                    {
                        bitlengthfor -= 8;
                    }
                    if (OutData.Count > bytestart)
                    {
                        byte returnvalue = OutData[bytestart];
                        OutData[bytestart] = (byte)(returnvalue | inByte);
                    }
                    else
                    {
                        OutData.Add(inByte);
                    }
                }
            }
        }
    }
}
