/*
 * Names the header numbers carried by incoming packets, one constant per client request.
 * IncomingPacket decodes that number into its Header field.
 */
namespace Project_habSock3t.Packets
{
    static class IncomingPackets
    {
        public const int InitHotel = 4000;
        /// <summary>
        /// Header 206 is read by the ClientAction handler, which expects three strings.
        /// </summary>
        public const int ClientAction = 206;
        public const int ReqUserData = 3826;
        public const int ReqSnowStormWindow = 1885;
        public const int ReqPrivateRoomsMostVisitors = 3083;
        public const int ReqPrivateRoomsHighestScores = 1359;
        public const int ReqMyPrivateRooms = 313;
        public const int ReqMakeNewRoomWindow = 1970;
        public const int ReqMakeNewRoom = 833;
        public const int ReqWhereMyFirendsRooms = 1208;
        public const int ReqFriendsRooms = 1400;
        public const int ReqMyFavRooms = 2329;
        public const int ReqMyRecentRoomsVisit = 8221;
        public const int ReqAddFavRoom = 2648;
        public const int ReqSearchRooms = 3818;
        public const int ReqEvents = 3772;
        public const int ReqUserProfile = 195;
        /// <summary>
        /// Room entry uses 2882 to pick the room, then 690 to enter it, then 2494 for each move.
        /// </summary>
        public const int ReqCreateOrGetRoom = 2882;
        public const int ReqEnterOnRoom = 690;
        public const int ReqGoToHotelView = 0;
        public const int ReqUserLookEdit = 825;
        public const int ReqUserMottoEdit = 2569;


        public const int ReqRoomMove = 2494;


        public const int ReqVIPWindow = 3279;
    }
}
