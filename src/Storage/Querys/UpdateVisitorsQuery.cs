/*
 * Sets one room's visitor count to the value given, replacing the stored number rather than adding
 * to it.
 */
namespace Project_habSock3t.Storage.Querys
{
    class UpdateVisitorsQuery : Query
    {
        public UpdateVisitorsQuery(int _Visitors, int _RoomID)
        {
            Listen("UPDATE rooms SET visitors = @visitors WHERE id = @id LIMIT 1", QueryType.Action);
            Push("visitors", _Visitors);
            Push("id", _RoomID);
        }
    }
}
