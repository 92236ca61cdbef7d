/*
 * Spreads two parallel bit arrays over a 4-row grid where each input bit takes four consecutive
 * columns. dataArrA bits drive rows 0 and 2 in the first and third columns, and dataArrB bits
 * drive rows 1 and 3 in the second and fourth. For 0/1 bits each column ends up with exactly one
 * row set.
 */
namespace Common.Core
{
    /// <summary>
    /// Pulse encoder.
    /// </summary>
    public static class PulseEncoder
    {
        /// <summary>
        /// Encode a pulse.
        /// </summary>
        /// <returns>The encoded pulse.</returns>
        /// <param name="dataArrA">Data array a.</param>
        /// <param name="dataArrB">Data array b.</param>
        public static byte[,] EncodePulse(byte[] dataArrA, byte[] dataArrB)
        {
            var pulseLengthRatio = Constants.PulseLengthRatio;
            var numOfFreq = Constants.PulseEncoderNumOfFreq;

            // dataArrB must be at least as long as dataArrA, since it is read with the same index.
            var encodedDataArr = new byte[numOfFreq, dataArrA.Length * pulseLengthRatio];

            for (int i = 0; i < dataArrA.Length; i++)
            {
                for (int j = 0; j < numOfFreq; j++)
                {
                    // Each cell is the bit times one code plus the inverted bit times the other.
                    // For an A bit of 1, row 0 takes {0,0,1,0} and row 2 takes {1,0,0,0}; a 0 bit
                    // swaps them.
                    encodedDataArr[0, (i * pulseLengthRatio) + j] = (byte)((dataArrA[i] * Constants.PulseEncoderF1_1_Codes[j]) + (Utilities.InvertByteValue(dataArrA[i]) * Constants.PulseEncoderF1_0_Codes[j]));
                    encodedDataArr[1, (i * pulseLengthRatio) + j] = (byte)((dataArrB[i] * Constants.PulseEncoderF2_1_Codes[j]) + (Utilities.InvertByteValue(dataArrB[i]) * Constants.PulseEncoderF2_0_Codes[j]));
                    encodedDataArr[2, (i * pulseLengthRatio) + j] = (byte)((dataArrA[i] * Constants.PulseEncoderF3_1_Codes[j]) + (Utilities.InvertByteValue(dataArrA[i]) * Constants.PulseEncoderF3_0_Codes[j]));
                    encodedDataArr[3, (i * pulseLengthRatio) + j] = (byte)((dataArrB[i] * Constants.PulseEncoderF4_1_Codes[j]) + (Utilities.InvertByteValue(dataArrB[i]) * Constants.PulseEncoderF4_0_Codes[j]));
                }
            }

            return encodedDataArr;
        }
    }
}
