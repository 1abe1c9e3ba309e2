// Stand-in for the maker's library Telbetor.Common (not available): only what FentaTro uses.
using System;

namespace Telbetor.Common
{
    /// <summary>
    /// Reads settings from a device
    /// </summary>
    public interface IDataFetcher
    {
    }

    /// <summary>
    /// Writes settings into a device
    /// </summary>
    public interface IDataStorer
    {
    }

    /// <summary>
    /// Serial link to a meter
    /// </summary>
    public interface ISerialPort
    {
    }

    public class Query
    {
        /// <summary>
        /// Sends the frame and gives back the answer's payload (its CRC checked and stripped),
        /// or null when no answer of one of the answer lengths (CRC included) comes
        /// </summary>
        public delegate byte[] SimpleQueryDelegate(ISerialPort port, byte[] frame, int[] answerLengths, bool checkCrc);
    }

    /// <summary>
    /// CRC-16/MODBUS of the frames
    /// </summary>
    public class Crc
    {
        /// <summary>
        /// Returns the bytes followed by their CRC, low byte first
        /// </summary>
        public static byte[] Add(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = ((crc & 1) != 0) ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            byte[] result = new byte[data.Length + 2];
            Array.Copy(data, result, data.Length);
            result[data.Length] = (byte)crc;
            result[data.Length + 1] = (byte)(crc >> 8);
            return result;
        }
    }
}

namespace Telbetor.Common.Progress
{
    /// <summary>
    /// Reports the progress of an operation
    /// </summary>
    public delegate void ProgressCallback(int percent);
}
