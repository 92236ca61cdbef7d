using System;

namespace Common.Core
{
    public static class Utilities
    {
        /// <summary>
        /// Invert the byte value.
        /// </summary>
        /// <returns>The byte value.</returns>
        /// <param name="input">Input.</param>
        public static byte InvertByteValue(byte input)
        {
            // Any value other than 1, not only 0, maps to 1.
            return (byte)(input == 1 ? 0 : 1);
        }

        /// <summary>
        /// Gets the bit by index.
        /// </summary>
        /// <returns>The bit by index.</returns>
        /// <param name="data">Data.</param>
        /// <param name="index">Index.</param>
        public static byte GetBitByIndex(byte data, int index)
        {
            // An index outside 0-7 gives 0 rather than throwing.
            if ((index > 7) || (index < 0))
                return 0;
            
            // Index 0 is the most significant bit.
            return (byte)((data & (0x80 >> index)) >> (7 - index));
        }
            
        /// <summary>
        /// Constructs the data A for control tone.
        /// </summary>
        /// <returns>The data A for control tone.</returns>
        /// <param name="data">Data.</param>
        /// <param name="crc">Crc.</param>
        /// <param name="bitOffset">Bit offset.</param>
        public static byte[] ConstructDataAForControlTone(byte data, byte crc, int bitOffset)
        {
            // The postfix increments advance only after each checksum bit, so pairs (data, crc)
            // share one bit index.
            return new byte[] {
                Utilities.GetBitByIndex(data, bitOffset),
                Utilities.GetBitByIndex(crc, bitOffset++),
                Utilities.GetBitByIndex(data, bitOffset),
                Utilities.GetBitByIndex(crc, bitOffset++),
                Utilities.GetBitByIndex(data, bitOffset),
                Utilities.GetBitByIndex(crc, bitOffset++),
                Utilities.GetBitByIndex(data, bitOffset),
                Utilities.GetBitByIndex(crc, bitOffset)
            };
        }

        /// <summary>
        /// Constructs the data B for control tone.
        /// </summary>
        /// <returns>The data B for control tone.</returns>
        /// <param name="data">Data.</param>
        /// <param name="crc">Crc.</param>
        /// <param name="bitOffset">Bit offset.</param>
        public static byte[] ConstructDataBForControlTone(byte data, byte crc, int bitOffset)
        {
            // Same pairing as data A with crc first in each pair.
            return new byte[] {                
                Utilities.GetBitByIndex(crc, bitOffset),
                Utilities.GetBitByIndex(data, bitOffset++),
                Utilities.GetBitByIndex(crc, bitOffset),
                Utilities.GetBitByIndex(data, bitOffset++),
                Utilities.GetBitByIndex(crc, bitOffset),
                Utilities.GetBitByIndex(data, bitOffset++),
                Utilities.GetBitByIndex(crc, bitOffset),
                Utilities.GetBitByIndex(data, bitOffset)
            };
        }

        /// <summary>
        /// Calculates the CRC 8.
        /// </summary>
        /// <returns>The CRC 8.</returns>
        /// <param name="data">Data.</param>
        public static byte CalculateCRC8(byte data)
        {
            byte reg = 0;

            for (var i = 8; i > 0; i--)
            {
                // Shifts in message bits MSB first with polynomial 0x07 and initial value 0.
                reg = (byte)(((reg & 0x80) >> 7 ^ ((data & (1 << i - 1)) >> (i - 1))) != 0 ? (reg << 1) ^ 7 : reg << 1);
            }

            return reg;
        }
    }
}
