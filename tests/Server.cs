/*
 * Test fixture and protocol client for the integration tests. Server copies the configuration into
 * a temporary folder with a free port and a separate _test database, recreates that database from
 * schema.sql and seeds stale rows. It then starts the built server there and waits for its ready
 * line. Client connects from a chosen loopback address and frames messages, and Packet reads their
 * fields back in order. Tests sign users in through the stub so the server can match their
 * address, then log in with message 4000.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MySql.Data.MySqlClient;
using Xunit;

namespace Project_habSock3t.Tests
{
    /// <summary>
    /// Every test class marked Collection("server") shares one Server, built before the first test
    /// and disposed after the last. xUnit runs those classes one at a time, so rows from earlier
    /// tests stay in the database.
    /// </summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<Server>
    {
    }

    // The built server, started as a process in a folder of its own with a database of its own
    public class Server : IDisposable
    {
        /// <summary>
        /// The version message 4000 must carry; LoginTests shows another value gets the connection
        /// closed.
        /// </summary>
        public const string Version = "RELEASE63-201203232304-318407343";
        /// <summary>
        /// Four folders up from the test binaries, taken as the folder holding src and stubs.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        /// <summary>
        /// A new folder per fixture: the server's working directory, deleted in Dispose.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "habsock3t-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        private readonly string ConnectionString;
        private readonly Process Process;
        private readonly StringBuilder Output = new StringBuilder();
        /// <summary>
        /// Last host number handed out by SignIn; it starts at 1, so the first address is
        /// 127.0.1.2.
        /// </summary>
        private int Addresses = 1;

        public Server()
        {
            // Keeps lines with '=' that are not '#' comments and splits at the first '=', so
            // values may contain '='; a repeated key makes ToDictionary throw.
            var Settings = File.ReadAllLines(Path.Combine(Root, "src/Configs.habdata")).Where(Line => Line.Contains('=') && !Line.StartsWith("#"))
                .Select(Line => Line.Split('=', 2)).ToDictionary(Pair => Pair[0], Pair => Pair[1]);
            // Port 0 lets the system choose a free port; the listener is stopped so the server can
            // bind it.
            var Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Listener.Stop();
            Settings["gameserver.port"] = Port.ToString();
            // The tests drop and recreate this database, so the configured one is never touched.
            Settings["mysql.name"] += "_test";

            Directory.CreateDirectory(Folder);
            // Written where the server and the sign-in stub, both started in Folder, read it.
            File.WriteAllLines(Path.Combine(Folder, "Configs.habdata"), Settings.Select(Pair => Pair.Key + "=" + Pair.Value));

            // No database set yet, since this connection first drops and creates it.
            var Builder = new MySqlConnectionStringBuilder { Server = Settings["mysql.host"], Port = uint.Parse(Settings["mysql.port"]), UserID = Settings["mysql.user"], Password = Settings["mysql.pass"] };
            MySqlHelper.ExecuteNonQuery(Builder.ConnectionString, "DROP DATABASE IF EXISTS `" + Settings["mysql.name"] + "`; CREATE DATABASE `" + Settings["mysql.name"] + "`");
            Builder.Database = Settings["mysql.name"];
            ConnectionString = Builder.ConnectionString;
            Sql(File.ReadAllText(Path.Combine(Root, "src/Database/schema.sql")));

            // Left from an earlier run: the start resets it
            Sql("INSERT INTO users (username, ip, online, room) VALUES ('stale', '127.0.9.9', 1, 5)");
            // StartTests checks that starting the server zeroes this room's visitors and
            // event_category and the stale user's online, room and ip.
            Sql("INSERT INTO rooms (name, owner, model, visitors, event_category) VALUES ('Stale', 1, 'model_a', 7, 2)");

            Process = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "habSock3t.dll"))
            {
                WorkingDirectory = Folder,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Output and error lines arrive on other threads, so both append under the lock Log
            // reads under.
            Process.OutputDataReceived += (Sender, Line) => { lock (Output) Output.AppendLine(Line.Data); };
            Process.ErrorDataReceived += (Sender, Line) => { lock (Output) Output.AppendLine(Line.Data); };
            Process.BeginOutputReadLine();
            Process.BeginErrorReadLine();
            // Blocks until the server reports it takes logins, failing if it exits or takes over
            // about 30 seconds.
            WaitForLog("Players can now login!");
        }

        public string Log
        {
            get { lock (Output) return Output.ToString(); }
        }

        /// <summary>
        /// Polls every 100 ms up to 300 times, about 30 seconds. If the process exits first, it
        /// fails at once with the whole log as message; a timeout fails on the final Contains.
        /// </summary>
        public void WaitForLog(string _Text)
        {
            for (int i = 0; i < 300 && !Log.Contains(_Text); i++)
            {
                Assert.False(Process.HasExited, Log);
                Thread.Sleep(100);
            }
            Assert.Contains(_Text, Log);
        }

        public object Sql(string _Command, params object[] _Values)
        {
            // Values bind by position as @0, @1 and so on; the result is the first column of the
            // first row.
            var Parameters = _Values.Select((Value, I) => new MySqlParameter("@" + I, Value)).ToArray();
            return MySqlHelper.ExecuteScalar(ConnectionString, _Command, Parameters);
        }

        public int Insert(string _Command, params object[] _Values)
        {
            // Run in the same command, and so on the same connection, LAST_INSERT_ID gives the id
            // of the row just inserted.
            return Convert.ToInt32(Sql(_Command + "; SELECT LAST_INSERT_ID()", _Values));
        }

        public int AddUser(string _Username)
        {
            return Insert("INSERT INTO users (username) VALUES (@0)", _Username);
        }

        public int AddRoom(string _Name, int _Owner, int _Category = 0, int _Score = 0, int _Visitors = 0, int _Event = 0)
        {
            // Every room gets model 'model_a'; category, score, visitors and event default to 0.
            return Insert("INSERT INTO rooms (name, owner, model, category, score, visitors, event_category) VALUES (@0, @1, 'model_a', @2, @3, @4, @5)", _Name, _Owner, _Category, _Score, _Visitors, _Event);
        }

        // Signs the user in through the website's stand-in, from an address of its own
        public string SignIn(string _Username)
        {
            // A distinct loopback address per call keeps users apart, since the server logs in
            // whoever connects from the address stored in users.ip.
            string Address = "127.0.1." + Interlocked.Increment(ref Addresses);
            // Run in Folder so the stub reads the test configuration and writes to the _test
            // database.
            var Start = new ProcessStartInfo("dotnet", new[] { "run", "--file", Path.Combine(Root, "stubs/signin.cs"), "--", _Username, Address })
            {
                WorkingDirectory = Folder,
                RedirectStandardOutput = true
            };
            using (var SignIn = Process.Start(Start))
            {
                // Reading the output to its end before waiting keeps a full pipe from blocking the
                // stub.
                SignIn.StandardOutput.ReadToEnd();
                SignIn.WaitForExit();
                // The stub exits with 1 on wrong arguments; any non-zero exit fails the calling
                // test.
                Assert.Equal(0, SignIn.ExitCode);
            }
            return Address;
        }

        public Client Connect(string _Address = "127.0.0.1")
        {
            return new Client(Port, _Address);
        }

        public Client Login(string _Username)
        {
            var Client = Connect(SignIn(_Username));
            Client.Send(4000, Version);
            // Messages sent before 811 are passed over by Receive.
            Client.ID = Client.Receive(811).Int();
            return Client;
        }

        public void Dispose()
        {
            Process.Kill();
            Process.WaitForExit();
            Directory.Delete(Folder, true);
        }
    }

    // A client of the server's protocol: 4-byte big-endian length, 2-byte header, then 4-byte ints, strings as a 2-byte length and the bytes, and 1-byte booleans
    public class Client : IDisposable
    {
        public int ID;
        private readonly Socket Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        public Client(int _Port, string _Address)
        {
            // Binding first makes the chosen address the one the server sees; every 127.x.x.x
            // address is loopback.
            Socket.Bind(new IPEndPoint(IPAddress.Parse(_Address), 0));
            Socket.Connect(IPAddress.Loopback, _Port);
            // After 5 seconds without data, Receive throws SocketException; Read passes it on and
            // Closed turns it into false.
            Socket.ReceiveTimeout = 5000;
        }

        /// <summary>
        /// Example: Message(2882, 7) builds the body 0B 42 00 00 00 07 and prefixes its length 00
        /// 00 00 06. A string's length counts characters, which Latin1 writes as one byte each, and
        /// a value that is neither int nor string throws on the cast.
        /// </summary>
        public static byte[] Message(int _Header, params object[] _Values)
        {
            var Body = new List<byte> { (byte)(_Header >> 8), (byte)_Header };
            foreach (object Value in _Values)
            {
                if (Value is int Number)
                {
                    Body.AddRange(new[] { (byte)(Number >> 24), (byte)(Number >> 16), (byte)(Number >> 8), (byte)Number });
                }
                else
                {
                    Body.AddRange(new[] { (byte)(((string)Value).Length >> 8), (byte)((string)Value).Length });
                    Body.AddRange(Encoding.Latin1.GetBytes((string)Value));
                }
            }
            // The length counts the header but not itself.
            Body.InsertRange(0, new[] { (byte)(Body.Count >> 24), (byte)(Body.Count >> 16), (byte)(Body.Count >> 8), (byte)Body.Count });
            return Body.ToArray();
        }

        public void Send(int _Header, params object[] _Values)
        {
            SendRaw(Message(_Header, _Values));
        }

        public void SendRaw(byte[] _Bytes)
        {
            Socket.Send(_Bytes);
        }

        public byte[] Read(int _Count)
        {
            var Bytes = new byte[_Count];
            // Receive may return fewer bytes than asked, so this loops until the count is reached;
            // 0 means the server closed the connection.
            for (int Done = 0; Done < _Count;)
            {
                int Got = Socket.Receive(Bytes, Done, _Count - Done, SocketFlags.None);
                if (Got == 0)
                {
                    throw new IOException("closed");
                }
                Done += Got;
            }
            return Bytes;
        }

        // The next message with this header; others before it are passed over
        public Packet Receive(int _Header)
        {
            // Skipped messages are lost, so calls must follow the server's send order; with no
            // match, only the receive timeout ends the loop.
            while (true)
            {
                var Packet = new Packet(Read(4));
                // The prefix gives the body length; the body's first two bytes are the header.
                Packet = new Packet(Read(Packet.Int()));
                if (Packet.Short() == _Header)
                {
                    return Packet;
                }
            }
        }

        // The rooms of the PrivateRooms list that answers this request
        public List<int> Rooms(int _Header, params object[] _Values)
        {
            Send(_Header, _Values);
            var Packet = Receive(2871);
            // An int and a string ahead of the count are passed over.
            Packet.Int();
            Packet.Str();
            var Rooms = new List<int>();
            for (int Count = Packet.Int(); Rooms.Count < Count;)
            {
                Rooms.Add(Packet.Int());
                // The rest of each entry is read only to step past it, and this fixed layout must
                // match the server's exactly.
                Packet.Bool();
                Packet.Str();
                Packet.Int();
                Packet.Str();
                for (int i = 0; i < 3; i++)
                {
                    Packet.Int();
                }
                Packet.Str();
                for (int i = 0; i < 10; i++)
                {
                    Packet.Int();
                }
                Packet.Str();
                Packet.Bool();
                Packet.Bool();
            }
            // A closing false with no bytes left confirms the whole message was read in this
            // layout.
            Assert.False(Packet.Bool());
            Assert.True(Packet.Ended);
            return Rooms;
        }

        // Into the room: its model and maps, then its users and info
        public void Enter(int _RoomID)
        {
            Send(2882, _RoomID);
            // Only the last message of each step is awaited; RoomTests reads the same answers one
            // by one.
            Receive(2465);
            Send(690);
            Receive(2267);
        }

        // What a user inside is told of a newcomer: its session's id
        public int Newcomer(int _UserID)
        {
            var RoomUser = Receive(111);
            // The notice lists one user, the given one, with three strings before its session id.
            Assert.Equal(1, RoomUser.Int());
            Assert.Equal(_UserID, RoomUser.Int());
            RoomUser.Str();
            RoomUser.Str();
            RoomUser.Str();
            int ConnID = RoomUser.Int();
            // The next 1049 must carry the same id as its second int; Skip(1) passes over the
            // first.
            Assert.Equal(ConnID, Receive(1049).Skip(1).Int());
            return ConnID;
        }

        // Whether the server closes the connection before the timeout
        public bool Closed()
        {
            try
            {
                // Reads until Receive returns 0, the server's close; a SocketException, which the
                // 5-second timeout raises, gives false.
                while (Socket.Receive(new byte[1024]) > 0)
                {
                }
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            Socket.Close();
        }
    }

    /// <summary>
    /// Reads big-endian fields from one message in order; Position only moves forward, and reading
    /// past the end throws IndexOutOfRangeException.
    /// </summary>
    public class Packet
    {
        private readonly byte[] Bytes;
        private int Position;

        public Packet(byte[] _Bytes)
        {
            Bytes = _Bytes;
        }

        public int Short()
        {
            Position += 2;
            return Bytes[Position - 2] << 8 | Bytes[Position - 1];
        }

        public int Int()
        {
            Position += 4;
            return Bytes[Position - 4] << 24 | Bytes[Position - 3] << 16 | Bytes[Position - 2] << 8 | Bytes[Position - 1];
        }

        public Packet Skip(int _Ints)
        {
            Position += 4 * _Ints;
            return this;
        }

        public bool Bool()
        {
            return Bytes[Position++] == 1;
        }

        /// <summary>
        /// A 2-byte length, then that many Latin1 bytes.
        /// </summary>
        public string Str()
        {
            int Length = Short();
            Position += Length;
            return Encoding.Latin1.GetString(Bytes, Position - Length, Length);
        }

        public bool Ended
        {
            get { return Position == Bytes.Length; }
        }
    }
}
