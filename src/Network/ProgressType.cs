/*
 * Lists the stages a connection can be in, backed by int: OnStack is 0, Connecting 1,
 * PolicyRequest 2 and Authenticated 3.
 */
using System.Net.Sockets;
using System.Security.Cryptography;
using Project_habSock3t.Components;
using Project_habSock3t.Habbo.Users;
using Project_habSock3t.Packets;
using Project_habSock3t.Packets.Incoming;
using Project_habSock3t.Packets.Outgoing;

namespace Project_habSock3t.Network
{
    enum ProgressType : int
    {
        OnStack,
        Connecting,
        PolicyRequest,
        Authenticated
    }
}
