/*
 * Accumulates the body of an outgoing binary message and frames it with a length prefix. Integers
 * are written most significant byte first by reversing the BitConverter output, booleans as one
 * byte, and strings as a 16-bit length followed by ASCII bytes. Subclasses call the Append methods
 * in wire order, and Session.Send calls ToDeltas to get the bytes to transmit.
 */
namespace Project_habSock3t.Components
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Text;

    class OutgoingPacket
    {
        private List<byte> Message;

        public OutgoingPacket()
        {
            this.Message = new List<byte>();
        }

        /// <summary>
        /// The cast keeps only the low 16 bits, so 300 becomes bytes 01 2C; any exception is
        /// swallowed and nothing is appended.
        /// </summary>
        public void AppendShort(int _Number)
        {
            try
            {
                this.AppendDeltas(BitConverter.GetBytes((short)_Number), true);
            }
            catch { }
        }

        public void Append(int _Number)
        {
            try
            {
                this.AppendDeltas(BitConverter.GetBytes(_Number), true);
            }
            catch { }
        }

        public void Append(bool _Bool)
        {
            try
            {
                byte[] BBool = new byte[1];
                BBool[0] = (_Bool) ? ((byte)1) : ((byte)0);

                this.AppendDeltas(BBool, false);
            }
            catch { }
        }

        /// <summary>
        /// A null string throws on Length before anything is written, and the catch leaves the body
        /// unchanged; for "abc" the bytes are 00 03 followed by the three ASCII codes.
        /// </summary>
        public void Append(string _String)
        {
            try
            {
                //Append Length
                this.AppendShort(_String.Length);

                //Append Message
                this.AppendDeltas(Encoding.ASCII.GetBytes(_String), false);
            }
            catch { }
        }

        /// <summary>
        /// Writes -1 as four FF bytes.
        /// </summary>
        public void AppendBreak()
        {
            this.Append(-1);
        }

        /// <summary>
        /// On a little-endian host, reversing gives big-endian order, so Append(1) ends up as 00 00
        /// 00 01.
        /// </summary>
        private void AppendDeltas(byte[] _Byte, bool _Int)
        {
            //Int32 uses deltas backwards
            if (_Int)
            {
                for (int i = _Byte.Length - 1; i > -1; i--)
                {
                    this.Message.Add(_Byte[i]);
                }
            }
            else
            {
                this.Message.AddRange(_Byte);
            }
        }

        /// <summary>
        /// Prefixes the body with its byte count as a big-endian Int32, not counting the prefix
        /// itself; a 6-byte body yields 00 00 00 06 followed by those 6 bytes.
        /// </summary>
        public byte[] ToDeltas()
        {
            //Header Length as bytes
            List<byte> BMessageLength = new List<byte>();
            BMessageLength.AddRange(BitConverter.GetBytes(this.Message.Count));

            //Invert to send packet length (Int32 uses deltas backwards)
            BMessageLength.Reverse();

            //Send bytes to the client
            BMessageLength.AddRange(this.Message);

            //Returns as array
            return BMessageLength.ToArray();
        }

        public override string ToString()
        {
            //Returns as Byte to String
            return Encoding.Default.GetString(this.ToDeltas());
        }
    }
}
