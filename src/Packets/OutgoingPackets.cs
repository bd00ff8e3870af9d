/*
 * Names the header numbers that open outgoing packets through AppendShort; each packet class picks
 * its constant by name.
 */
namespace Project_habSock3t.Packets
{
    static class OutgoingPackets
    {
        public const int UserData = 811;
        public const int LoadHotel = 740;
        public const int UserCredits = 1923;
        public const int UserPixels = 2466;
        public const int UserProfile = 3668;
        public const int UserVIP = 2817;
        public const int SnowStormWindow = 248;
        public const int PrivateRooms = 2871;
        public const int MakeNewRoomWindow = 2863;
        public const int InitRoom = 3225;
        public const int RoomIDAndModel = 2478;
        public const int RoomLandscape = 285;
        public const int RoomHeightmap = 3861;
        public const int RoomRelativemap = 2465;
        public const int RoomUsers = 111;
        public const int RemoveRoomUser = 2216;
        public const int ToHotelView = 925;
        /// <summary>
        /// RoomSendUserState goes to every room occupant both on entry and on each move, so both
        /// handlers depend on its layout.
        /// </summary>
        public const int RoomSendUserState = 1049;
        public const int PrivateRoomsCategories = 2393;
        public const int UpdateUserData = 34;
        public const int RoomInfo = 2267;
        public const int RoomEvent = 2537;
        public const int RoomFloorFurni = 0;
        public const int RoomChatNormal = 2589;
    }
}
