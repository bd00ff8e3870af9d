/*
 * Builds an insert for a private room with category 0, zero visitors and a visitor cap of 25,
 * taking name, model and owner as parameters.
 */
namespace Project_habSock3t.Storage.Querys
{
    class MakeNewRoomQuery : Query
    {
        public MakeNewRoomQuery(string _Name, string _Model, int _OwnerID)
        {
            Listen("INSERT INTO rooms (id, name, owner, category, model, visitors, visitors_max, type) VALUES (NULL, @name, @owner, 0, @model, 0, 25, 'private')", QueryType.Action);

            Push("name", _Name);
            Push("model", _Model);
            Push("owner", _OwnerID);
        }
    }
}
