/*
 * Answers a user data request by sending the session user's credits, pixels and VIP status as
 * three packets in that order; it needs a session with User set.
 */
namespace Project_habSock3t.Packets.Incoming
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Network;
    using Project_habSock3t.Packets.Outgoing;

    class ReqUserData : IIncomingPacketEvent
    {
        public void Invoke(Session _Session, IncomingPacket _Packet)
        {
            _Session.Send(new UserCredits(_Session.User.Credits));
            _Session.Send(new UserPixels(_Session.User.Pixels));
            _Session.Send(new UserVIP(_Session.User));
        }
    }
}
