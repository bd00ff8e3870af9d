/*
 * Sends the pixel balance as an integer, followed by two zero integers.
 */
namespace Project_habSock3t.Packets.Outgoing
{
    using Project_habSock3t.Components;

    class UserPixels : OutgoingPacket
    {
        public UserPixels(int _Pixels)
        {
            this.AppendShort(OutgoingPackets.UserPixels);

            this.Append(_Pixels);
            this.Append(0);
            this.Append(0);
        }
    }
}
