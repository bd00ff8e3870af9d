/*
 * Wraps one received packet string. The constructor decodes a length and a header from fixed
 * positions. GetNextInt and GetNextString then consume the body from the front of a private cursor
 * string, in call order.
 */
namespace Project_habSock3t.Components
{
    class IncomingPacket
    {
        public int Header;
        public int Length;
        public string Packet;
        string tmpPacket;

        public IncomingPacket(string _Data)
        {
            this.Packet = _Data;
            // The body starts at index 6, and data shorter than six characters makes Substring
            // throw here.
            this.tmpPacket = this.Packet.Substring(6);
            this.Length = Decoders.Bit8(this.Packet.Substring(2, 2));
            this.Header = Decoders.Bit8(this.Packet.Substring(4, 2));
        }

        public int GetNextInt()
        {
            try
            {
                int i = Decoders.Bit24(this.tmpPacket.Substring(0, 4));
                this.tmpPacket = this.tmpPacket.Substring(4);
                return i;
            }
            catch
            {
                throw;
            }
        }

        public string GetNextString()
        {
            try
            {
                int i = Decoders.Bit8(this.tmpPacket.Substring(0, 2));
                this.tmpPacket = this.tmpPacket.Substring(2);
                // If the rest is shorter than the declared length, the two length characters are
                // already consumed when the catch returns null.
                string str = this.tmpPacket.Substring(0, i);
                this.tmpPacket = this.tmpPacket.Substring(i);
                return str;
            }
            catch
            {
                return null;
            }
        }
    }
}
