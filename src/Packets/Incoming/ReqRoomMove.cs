/*
 * Reads a target X and Y, sets them directly on the user's position, and sends the updated state
 * to every user in that user's room, the mover included.
 */
using Project_habSock3t.Components;
using Project_habSock3t.Network;

namespace Project_habSock3t.Packets.Incoming
{
    class ReqRoomMove : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
            int X = _Packet.GetNextInt();
            int Y = _Packet.GetNextInt();

            Core.IOStreamer.AppendLog("x: " + X + "; y: " + Y);

            _Session.User.Position.X = X;
            _Session.User.Position.Y = Y;

            foreach (Habbo.Users.User u in Core.RoomsManager.GetOrCreateVirtualRoom(_Session.User.RoomID).AllUsers)
            {
                Core.GameSocket.Sessions[u.ConnID].Send(new Outgoing.RoomSendUserState(_Session.User));
            }
        }
    }
}
