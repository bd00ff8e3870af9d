/*
 * Sets room to 0 on every user row, with no parameters.
 */
namespace Project_habSock3t.Storage.Querys
{
    class ClearLastRoomQuery : Query
    {
        public ClearLastRoomQuery()
        {
            //Types: Action
            this.Listen("UPDATE users SET room = 0", QueryType.Action);
        }
    }
}
