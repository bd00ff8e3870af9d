using Project_habSock3t.Network;
using Project_habSock3t.Components;

namespace Project_habSock3t.Packets.Incoming
{
    class ReqAddFavRoom : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
             int String = _Packet.GetNextInt();
             System.IOStreamer.AppendLog(String.ToString());
        }
    }
}
