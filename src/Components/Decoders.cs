/*
 * Reads the leading characters of a string as a big-endian number, giving each character's code 8
 * bits per place, in a four-character form and a two-character form.
 */
namespace Project_habSock3t.Components
{
    public class Decoders
    {
        // 24 bit
        public static int Bit24(string _Data)
        {
            if ((_Data[0] | _Data[1] | _Data[2] | _Data[3]) < 0)
                return -1; // Error

            // Needs at least four characters. For example, codes 0, 0, 1, 2 give 1*256 + 2 = 258.
            return ((_Data[0] << 24) + (_Data[1] << 16) + (_Data[2] << 8) + _Data[3]);
        }

        // 8 bit (old style)
        public static int Bit8(string _Data)
        {
            if ((_Data[0] | _Data[1]) < 0)
                return -1; // Error

            return ((_Data[0] << 8) + _Data[1]);
        }
    }
}
