/*
 * Checks room creation and entry: the answer to 1970, and a room made with 833 and listed as the
 * user's own. It also checks the full run of messages a guest gets on entering. Finally it checks
 * that walking, moving away and disconnecting are told to users already inside. Receive skips
 * other headers, so each run is read in the order the server sends it.
 */
using Xunit;

namespace Project_habSock3t.Tests
{
    [Collection("server")]
    public class RoomTests
    {
        private readonly Server Server;

        public RoomTests(Server _Server)
        {
            Server = _Server;
        }

        [Fact]
        public void NewRoomIsMadeAndListedAsMine()
        {
            var Client = Server.Login("builder");
            Client.Send(1970);
            var Window = Client.Receive(2863);
            Assert.Equal(0, Window.Int());
            // For a user with no rooms the answer holds 0, then 50.
            Assert.Equal(50, Window.Int());

            Client.Send(833, "Built room", "model_a");
            var Mine = Client.Rooms(313);
            Assert.Single(Mine);
            // The new room is stored with the name and model sent.
            Assert.Equal("Built room|model_a", Server.Sql("SELECT CONCAT(name, '|', model) FROM rooms WHERE id = @0", Mine[0]));
        }

        [Fact]
        public void EnteringARoomSendsItAndTellsThoseInside()
        {
            var Inside = Server.Login("host");
            int Room = Server.AddRoom("Entered", Inside.ID);
            // Set directly so the wallpaper and floor messages can be checked against known
            // values.
            Server.Sql("UPDATE rooms SET wall = 3, floor = 5 WHERE id = @0", Room);
            Inside.Enter(Room);

            var Client = Server.Login("guest");
            // 2882 asks to enter; the model, wallpaper, floor, landscape and map messages follow.
            Client.Send(2882, Room);
            Client.Receive(3225);
            var Model = Client.Receive(2478);
            Assert.Equal("model_a", Model.Str());
            Assert.Equal(Room, Model.Int());
            var Wallpaper = Client.Receive(285);
            Assert.Equal("wallpaper", Wallpaper.Str());
            Assert.Equal(3, Wallpaper.Int());
            var Floor = Client.Receive(285);
            Assert.Equal("floor", Floor.Str());
            Assert.Equal(5, Floor.Int());
            Assert.Equal("landscape", Client.Receive(285).Str());
            // Only the start of the map string is compared.
            Assert.StartsWith("xxxxx\rx0000\r", Client.Receive(3861).Str());
            Client.Receive(2465);

            Client.Send(690);
            var Users = Client.Receive(111);
            // The host entered first, so the list of two users starts with it.
            Assert.Equal(2, Users.Int());
            Assert.Equal(Inside.ID, Users.Int());
            Client.Receive(1049);
            Client.Receive(2537);
            var Info = Client.Receive(2267);
            // A true flag and the room id close the entry run.
            Assert.True(Info.Bool());
            Assert.Equal(Room, Info.Int());

            // The host must be told of the guest.
            Inside.Newcomer(Client.ID);
        }

        [Fact]
        public void WalkingIsSeenByTheRoom()
        {
            var Inside = Server.Login("watcher");
            int Room = Server.AddRoom("Walked", Inside.ID);
            Inside.Enter(Room);
            var Walker = Server.Login("walker");
            Walker.Enter(Room);
            // The session id the room uses for the walker, read from what the watcher was told.
            int ConnID = Inside.Newcomer(Walker.ID);

            Walker.Send(2494, 3, 4);
            var State = Inside.Receive(1049);
            // The watcher gets one entry: the walker's session id, then the 3 and 4 sent.
            Assert.Equal(1, State.Int());
            Assert.Equal(ConnID, State.Int());
            Assert.Equal(3, State.Int());
            Assert.Equal(4, State.Int());
        }

        [Fact]
        public void LeavingIsToldToThoseStillInside()
        {
            var Inside = Server.Login("stayer");
            int Room = Server.AddRoom("Left", Inside.ID);
            int Other = Server.AddRoom("Next door", Inside.ID);
            Inside.Enter(Room);

            var Mover = Server.Login("mover");
            Mover.Enter(Room);
            int MoverConnID = Inside.Newcomer(Mover.ID);
            Mover.Enter(Other);
            // 2216 carries the leaver's session id as a string, both when it moves to another room
            // and when it disconnects.
            Assert.Equal(MoverConnID.ToString(), Inside.Receive(2216).Str());

            var Quitter = Server.Login("quitter");
            Quitter.Enter(Room);
            int QuitterConnID = Inside.Newcomer(Quitter.ID);
            Quitter.Dispose();
            Assert.Equal(QuitterConnID.ToString(), Inside.Receive(2216).Str());

            Inside.Dispose();
            // Once its last user is gone, the server logs removing the virtual room.
            Server.WaitForLog("Virtual room removed for room " + Room + ".");
        }
    }
}
