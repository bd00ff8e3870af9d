/*
 * Starts the server. Main registers crash logging, prints the banner, loads configuration, clears
 * per-session database state, builds the managers and room models, opens the game socket, starts a
 * monitor thread and returns. Its static fields are the shared services that other code reaches
 * through System, such as System.MySqlManager, and Core aliases this class project-wide. Order
 * matters: Configuration comes before anything that reads settings, the database manager comes
 * before the cleanup queries and RoomModels, and the managers exist before the socket accepts
 * players whose handlers use them.
 */
global using Core = Project_habSock3t.System;
using System;
using System.Net;
using System.Reflection;
using System.Threading;
using Project_habSock3t.Components;
using Project_habSock3t.Network;
using Project_habSock3t.Packets;
using Project_habSock3t.Storage;
using Project_habSock3t.Habbo.Users;
using Project_habSock3t.Habbo.Rooms;

using Project_habSock3t.Storage.Querys;

namespace Project_habSock3t
{
    class System
    {
        static void Main(string[] args)
        {
            // Handle errors
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledException);
            IOStreamer = new IOStreamer("Project habSock3t");

            Console.ForegroundColor = ConsoleColor.Cyan;
            Console.WriteLine();
            Console.WriteLine("        ___           _           _   ");
            Console.WriteLine("       / _ \\_ __ ___ (_) ___  ___| |_ ");
            // Shows only the major and minor parts of the assembly version.
            Console.WriteLine("      / /_)/ '__/ _ \\| |/ _ \\/ __| __|     Project habSock3t v" + Assembly.GetExecutingAssembly().GetName().Version.Major + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor);
            Console.WriteLine("     / ___/| | | (_) | |  __/ (__| |_      www.downloads.example/server");
            Console.WriteLine("     \\/    |_|  \\___// |\\___|\\___|\\__|");
            Console.WriteLine("                   |__/               ");
            Console.WriteLine("      _           _     __            _    _____ _   ");
            Console.WriteLine("     | |__   __ _| |__ / _\\ ___   ___| | _|___ /| |_ ");
            Console.WriteLine("     | '_ \\ / _` | '_ \\\\ \\ / _ \\ / __| |/ / |_ \\| __|");
            Console.WriteLine("     | | | | (_| | |_) |\\ \\ (_) | (__|   < ___) | |_ ");
            Console.WriteLine("     |_| |_|\\__,_|_.__/\\__/\\___/ \\___|_|\\_\\____/ \\__|");
            Console.WriteLine();
            Console.WriteLine("  http://forum.example/open-source-c-mysql-project/");
            Console.WriteLine();
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.WriteLine("  Project habSock3t");
            Console.WriteLine("  Copyright (C) Sample Author 2012");
            Console.WriteLine("  author@mail.example");
            Console.WriteLine();
            Console.WriteLine("  This program comes with ABSOLUTELY NO WARRANTY.");
            Console.WriteLine("  This is free software, and you are welcome to");
            Console.WriteLine("  redistribute it under certain conditions.");
            Console.WriteLine("  Read LICENSE file for more information.");
            Console.WriteLine();
            Console.Write("  ");

            IOStreamer.AppendLog("Client: " + ClientVersion);
            IOStreamer.AppendLog("Starting up Project habSock3t for " + Environment.UserName + "...");

            Configuration = new Configuration();

            // Cleanup database
            MySqlManager = new MySqlManager();

            IOStreamer.AppendLog("Cleaning database...");

            // These resets run before GameSocket is created, so no player can be connected while
            // they execute.
            MySqlManager.InvokeQuery(new ClearIPQuery());
            IOStreamer.AppendLog("IP reset.");

            MySqlManager.InvokeQuery(new ClearOnlineQuery());
            IOStreamer.AppendLog("Online status reset.");

            MySqlManager.InvokeQuery(new ClearVisitorsQuery());
            IOStreamer.AppendLog("Visitors reset.");

            MySqlManager.InvokeQuery(new ClearEventsQuery());
            IOStreamer.AppendLog("Events reset.");

            MySqlManager.InvokeQuery(new ClearLastRoomQuery());
            IOStreamer.AppendLog("Lastrooms reset.");

            // Initialize managers
            PacketsManager = new PacketsManager();
            UsersManager = new UsersManager();
            RoomsManager = new RoomsManager(); // Rooms Handler

            // Load room models
            RoomModels = new RoomModels();

            IOStreamer.AppendLog("Loaded " + RoomModels.AllRoomModels.Count + " room models.");

            // Create game socket
            GameSocket = new GameSocket(new IPEndPoint(IPAddress.Parse(Configuration.Read("gameserver.host")), int.Parse(Configuration.Read("gameserver.port"))));
            GameSocket.Load();

            IOStreamer.AppendLog("Players can now login!");

            // Initialize monitor
            sMonitor.Priority = ThreadPriority.Lowest;
            sMonitor.Start();

            Console.Beep();
        }

        /// <summary>
        /// Compared for exact equality with the version each client sends in InitHotel.
        /// </summary>
        public static string ClientVersion = "RELEASE63-201203232304-318407343"; // Client Revision

        public static Configuration Configuration;
        public static IOStreamer IOStreamer;
        public static GameSocket GameSocket;

        public static PacketsManager PacketsManager;
        public static UsersManager UsersManager;
        public static RoomsManager RoomsManager;
        public static MySqlManager MySqlManager;

        public static RoomModels RoomModels;

        private static Thread sMonitor = new Thread(new ThreadStart(ServerMonitor)); // Server Monitor

        static void ServerMonitor()
        {
            while (true)
            {
                // Bytes currently counted as allocated, without forcing a collection,
                // integer-divided to KB: 5,242,880 bytes shows as 5120.
                var Memory = (GC.GetTotalMemory(false) / 1024);

                // Yields a title such as Project habSock3t | U: 3/100 | R: 2 | 5120 KB, showing
                // session count, SessionsPoolingAmount, then loaded rooms.
                Console.Title = "Project habSock3t" + " | U: " + GameSocket.Sessions.Count + "/" + GameSocket.SessionsPoolingAmount + " | R: " + RoomsManager.AllRooms.Count + " | " + Memory + " KB";

                // Refreshes the title every six seconds, indefinitely.
                Thread.Sleep(6000);
            }
        }

        /// <summary>
        /// Only records the exception to the console and Errors.log; it does not stop the runtime
        /// from terminating.
        /// </summary>
        static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            IOStreamer.AppendError(e.ExceptionObject.ToString());
        }
    }
}
