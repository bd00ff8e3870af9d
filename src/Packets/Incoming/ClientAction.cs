/*
 * Reads three length-prefixed strings in order and writes them to the dark log. A string absent
 * from the packet reads as null and prints as empty.
 */
using System;
using Project_habSock3t.Components;
using Project_habSock3t.Network;

namespace Project_habSock3t.Packets.Incoming
{
    class ClientAction : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
            string Action = _Packet.GetNextString();
            string Data1 = _Packet.GetNextString();
            string Data2 = _Packet.GetNextString();

            System.IOStreamer.AppendDarkLog("Client action: " + Action + " " + Data1 + " " + Data2);
        }
    }
}
