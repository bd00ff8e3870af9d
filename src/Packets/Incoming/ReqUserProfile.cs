/*
 * Sends a profile for the user ID read from the packet; an ID of 0 selects the requester's own
 * user.
 */
namespace Project_habSock3t.Packets.Incoming
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Network;
    using Project_habSock3t.Packets.Outgoing;
    using static Project_habSock3t.System;

    class ReqUserProfile : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
            int ID = _Packet.GetNextInt();
            if (ID != 0)
            {
                // The ID is passed to UsersManager.GetByID exactly as received.
                _Session.Send(new UserProfile(UsersManager.GetByID(ID)));
            }
            else
            {
                _Session.Send(new UserProfile(_Session.User));
            }
        }
    }
}
