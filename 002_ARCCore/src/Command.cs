/*
 * Pairs a command type byte with its generated tone bytes for queuing.
 */
namespace ARC.Core
{
    public class Command
    {
        public byte CommandType { get; set; }

        public byte[] CommandData { get; set; }
    }
}
