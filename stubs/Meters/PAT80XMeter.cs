// Stand-in for a PAT-80x / PAT-806 meter on its serial link (the device itself is not available):
// it holds the meter's settings memory and answers the commands that FentaTro sends.
using System;
using System.Linq;
using Telbetor.Common;

namespace Meters
{
    public class PAT80XMeter : ISerialPort
    {
        public const int FirstPrinterPage = 4;
        public const int PrinterPagesCount = 8;
        public const int PageSize = 256;
        public const int SequencesCount = 20;

        private const byte m_Error = (byte)'!';
        private const byte m_Stored = 0x06;

        public byte[][] PrinterPages = new byte[PrinterPagesCount][];
        public byte Configuration;
        public byte[] Manual;
        public byte[][] Sequences = new byte[SequencesCount][];

        public PAT80XMeter(bool devicePAT806)
        {
            for (int i = 0; i < PrinterPagesCount; i++)
            {
                PrinterPages[i] = new byte[PageSize];
            }
            Manual = new byte[devicePAT806 ? 0x60 : 0x38];
            for (int i = 0; i < SequencesCount; i++)
            {
                Sequences[i] = new byte[devicePAT806 ? 206 : 106];
            }
        }

        /// <summary>
        /// Query.SimpleQueryDelegate: runs the frame's command, then gives back the answer's payload
        /// when its length (CRC included) is one of answerLengths
        /// </summary>
        public byte[] Query(ISerialPort port, byte[] frame, int[] answerLengths, bool checkCrc)
        {
            // Unlike a real serial query, the port is ignored and nothing is sent. The answer is
            // built from this object's own memory and gets its CRC at once, so the checkCrc
            // comparison below can only pass.
            byte[] answer = Crc.Add(Answer(frame));
            if (!answerLengths.Contains(answer.Length))
            {
                return null;
            }
            byte[] payload = answer.Take(answer.Length - 2).ToArray();
            if (checkCrc && !Crc.Add(payload).SequenceEqual(answer))
            {
                return null;
            }
            return payload;
        }

        private byte[] Answer(byte[] frame)
        {
            if (frame.Length < 3 || !Crc.Add(frame.Take(frame.Length - 2).ToArray()).SequenceEqual(frame))
            {
                return new byte[] { m_Error };
            }
            byte[] data = frame.Skip(1).Take(frame.Length - 3).ToArray();
            switch ((char)frame[0])
            {
                case 'R':
                    return (data.Length == 2) ? Read(PrinterPages, BitConverter.ToUInt16(data, 0) - FirstPrinterPage) : new byte[] { m_Error };
                case 'c':
                    return (data.Length == 2 + PageSize) ? Write(PrinterPages, BitConverter.ToUInt16(data, 0) - FirstPrinterPage, data.Skip(2).ToArray()) : new byte[] { m_Error };
                case 'G':
                    return (data.Length == 0) ? new byte[] { Configuration } : new byte[] { m_Error };
                case 'g':
                    if (data.Length != 1)
                    {
                        return new byte[] { m_Error };
                    }
                    Configuration = data[0];
                    return new byte[] { m_Stored };
                case 'H':
                    return (data.Length == 0) ? (byte[])Manual.Clone() : new byte[] { m_Error };
                case 'h':
                    if (data.Length != Manual.Length)
                    {
                        return new byte[] { m_Error };
                    }
                    Manual = data;
                    return new byte[] { m_Stored };
                case 'Q':
                    if (data.Length != 1)
                    {
                        return new byte[] { m_Error };
                    }
                    byte[] sequence = Read(Sequences, data[0] - 1);
                    return (sequence.Length == 1) ? sequence : new byte[] { data[0] }.Concat(sequence).ToArray();
                case 'q':
                    return (data.Length > 0) ? Write(Sequences, data[0] - 1, data.Skip(1).ToArray()) : new byte[] { m_Error };
            }
            return new byte[] { m_Error };
        }

        private static byte[] Read(byte[][] memory, int index)
        {
            if (index < 0 || index >= memory.Length)
            {
                return new byte[] { m_Error };
            }
            return (byte[])memory[index].Clone();
        }

        private static byte[] Write(byte[][] memory, int index, byte[] data)
        {
            if (index < 0 || index >= memory.Length || data.Length != memory[index].Length)
            {
                return new byte[] { m_Error };
            }
            memory[index] = data;
            return new byte[] { m_Stored };
        }
    }
}
