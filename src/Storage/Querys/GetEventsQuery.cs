/*
 * Builds a table query for up to 50 private rooms, filtered by event category.
 */
namespace Project_habSock3t.Storage.Querys
{
    class GetEventsQuery : Query
    {
        public GetEventsQuery(int _Category)
        {
            // -1 selects rooms in any non-zero event category; the category parameter is still
            // pushed, but that statement does not use it.
            if (_Category != -1)
                Listen("SELECT * FROM rooms WHERE event_category = @category AND type = 'private' LIMIT 50", QueryType.DataTable);
            else
                Listen("SELECT * FROM rooms WHERE event_category != 0 AND type = 'private' LIMIT 50", QueryType.DataTable);

            Push("category", _Category);
        }
    }
}
