/*
 * Maps incoming packet headers to handler objects and dispatches received bytes to them. At
 * construction it reads the int constants of IncomingPackets into a name-to-header table. It then
 * creates every IIncomingPacketEvent class in the calling assembly that has a parameterless
 * constructor, and registers each under the header whose constant name equals the class name.
 * ProcessBytes answers a Flash policy file request directly; otherwise it parses the data into an
 * IncomingPacket and invokes the handler registered for its header.
 */
namespace Project_habSock3t.Packets
{
    using Project_habSock3t.Components;
    using Project_habSock3t.Network;
    using static Project_habSock3t.System;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Reflection;

    class PacketsManager
    {
        public Dictionary<int, IIncomingPacketEvent> IncomingEvents;
        /// <summary>
        /// Maps a constant name to its header value; it is filled before IncomingEvents because
        /// GetHeader reads it.
        /// </summary>
        public Dictionary<string, int> IncomingEventsInfo;

        public PacketsManager()
        {
            //Loading IncomingPackets and OutgoingPackets as Dictionary
            this.IncomingEventsInfo = new Dictionary<string, int>();
            foreach (FieldInfo Item in typeof(IncomingPackets).GetFields())
            {
                // The cast needs every public field of IncomingPackets to hold an int; the object
                // argument only matters for instance fields.
                var Header = (int)Item.GetValue(0);
                var Name = Item.Name;

                // When two constants share a value, only the first field reflection returns is
                // kept, so the other name gets no handler.
                if (!this.IncomingEventsInfo.ContainsValue(Header))
                {
                    this.IncomingEventsInfo.Add(Name, Header);
                }
            }

            //Loading Incoming Packet Events
            this.IncomingEvents = new Dictionary<int, IIncomingPacketEvent>();
            foreach (Type Item in Assembly.GetCallingAssembly().GetTypes())
            {
                if (Item == null)
                {
                    continue;
                }

                if (Item.GetInterfaces().Contains(typeof(IIncomingPacketEvent)))
                {
                    var Constructor = Item.GetConstructor(new Type[0]);

                    if (Constructor != null)
                    {
                        IIncomingPacketEvent Instance = (Constructor.Invoke(new Object[0])) as IIncomingPacketEvent;

                        // A class whose name matches no constant gets 0 from the adapter and is
                        // skipped by the Header > 0 test; if two classes share a header, the first
                        // one found wins.
                        int Header = GetHeader(Instance);
                        if (!this.IncomingEvents.ContainsKey(Header))
                        {
                            if (Header > 0)
                            {
                                this.IncomingEvents.Add(Header, Instance);
                            }
                        }
                    }
                }
            }

            //Write Infomation
            int Outgoing = typeof(OutgoingPackets).GetFields().Count();
            System.IOStreamer.AppendLog("Loaded " + this.IncomingEvents.Count + " IncomingPackets.");
            System.IOStreamer.AppendLog("Loaded " + Outgoing + " OutgoingPackets.");
        }

        public void ProcessBytes(Session _Session, ref byte[] _Bytes)
        {
            try
            {
                // Latin1 maps each byte to one char, so the string has exactly as many characters
                // as the buffer has bytes.
                String Data = global::System.Text.Encoding.Latin1.GetString(_Bytes);
                // Any buffer containing the policy request takes this branch; the reply already
                // ends in a NUL character, and Send(string) appends a code-1 character after it.
                if (Data.Contains("<policy-file-request/>"))
                {
                    System.IOStreamer.AppendIncomingPacketLog("Policy file request", _Session.ID);

                    // This is the wonderfully formatted XML response to the Flash Policy File request
                    String Policy = "<?xml version=\"1.0\"?>\r\n<!DOCTYPE cross-domain-policy SYSTEM \"/xml/dtds/cross-domain-policy.dtd\">\r\n<cross-domain-policy>\r\n<allow-access-from domain=\"*\" to-ports=\"*\" />\r\n</cross-domain-policy>\x0";

                    // This sends our formatted XML response
                    _Session.Send(Policy);
                }
                else
                {
                    System.IOStreamer.AppendIncomingPacketLog(Data, _Session.ID);

                    IncomingPacket Packet = new IncomingPacket(Data);
                    // A header with no registered handler is only logged.
                    if(this.IncomingEvents.ContainsKey(Packet.Header))
                    {
                        IIncomingPacketEvent Event = this.IncomingEvents[Packet.Header];
                        if (_Session != null)
                        {
                            Event.Invoke(_Session, Packet);
                        }
                    }
                    else
                    {
                        System.IOStreamer.AppendError("[ProcessBytes] " + Packet.Header + " not found.");
                    }
                }
            }
            catch(Exception Exception)
            {
                // Exceptions from parsing or from a handler are logged here and not rethrown.
                System.IOStreamer.AppendError("[ProcessBytes] " + Exception.Message);
            }
        }

        /// <summary>
        /// Returns the header registered for the handler's class name, or 0 when there is none;
        /// disposing the adapter only drops its reference and leaves IncomingEventsInfo intact.
        /// </summary>
        public int GetHeader(IIncomingPacketEvent _Event)
        {
            using (DictionaryAdapter<String, int> Adapter = new DictionaryAdapter<String, int>(this.IncomingEventsInfo))
            {
                return Adapter.TryGetValue(_Event.GetType().Name);
            }
        }
    }
}
