/*
 * Holds a room layout's name, door tile, door rotation and two maps. Each literal "[13]" marker in
 * the maps becomes a carriage-return character (code 13) at construction.
 */
using System;

namespace Project_habSock3t.Habbo.Rooms
{
    class RoomModel
    {
        public int DoorX = 0;
        public int DoorY = 0;
        public int DoorR = 0;
        public string Heightmap = "";
        public string Relativemap = "";
        public string Name = "";

        public RoomModel(string _Name, string _Heightmap, string _Relativemap, int _DoorX, int _DoorY, int _DoorR)
        {
            this.Name = _Name;
            this.Heightmap = _Heightmap.Replace("[13]", Convert.ToChar(13).ToString());
            this.Relativemap = _Relativemap.Replace("[13]", Convert.ToChar(13).ToString());
            this.DoorX = _DoorX;
            this.DoorY = _DoorY;
            this.DoorR = _DoorR;
        }
    }
}
