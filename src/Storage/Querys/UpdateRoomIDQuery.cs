/*
 * An Action query that stores _RoomID in the room column of the user row with id _ID.
 */
using System;

namespace Project_habSock3t.Storage.Querys
{
    class UpdateRoomIDQuery : Query
    {
        public UpdateRoomIDQuery(int _RoomID, int _ID)
        {
            this.Listen("UPDATE users SET room = @room WHERE id = @id LIMIT 1", QueryType.Action);
            this.Push("room", _RoomID);
            this.Push("id", _ID);
        }
    }
}
