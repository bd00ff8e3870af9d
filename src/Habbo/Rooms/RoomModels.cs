/*
 * Loads every row of the models table once, in the constructor, into AllRoomModels, and looks
 * models up by name from that list. Nothing reloads it afterwards.
 */
using System.Data;
using System.Collections.Generic;

using Project_habSock3t.Storage.Querys;

namespace Project_habSock3t.Habbo.Rooms
{
    class RoomModels
    {
        public List<RoomModel> AllRoomModels = new List<RoomModel>();

        public RoomModels()
        {
            // Fetch all models from database

            var DataTable = System.MySqlManager.GetObject(new GetRoomModelsQuery()).GetOutput<DataTable>();

            // A null table leaves the list empty; a door value that is not an integer makes
            // int.Parse throw and aborts construction.
            if (DataTable != null)
                foreach (DataRow Row in DataTable.Rows)
                    AllRoomModels.Add(new RoomModel(Row["name"].ToString(), Row["heightmap"].ToString(), Row["relativemap"].ToString(), int.Parse(Row["door_x"].ToString()), int.Parse(Row["door_y"].ToString()), int.Parse(Row["door_r"].ToString())));
        }

        // Get Room Models
        public RoomModel GetByName(string _Name)
        {
            // Linear, case-sensitive scan that returns the first match, or null when no name is
            // equal.
            foreach (var Model in AllRoomModels)
                if (Model.Name == _Name)
                    return Model;

            return null;
        }
    }
}
