// Stand-in for the game's H server: who is in which room, and the rooms' tables.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuffer;

namespace GameServer
{
    using Assets.Scripts.Communication.Proto;
    using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;

    public partial class State
    {
        public const int TablesPerRoom = 6;

        /// <summary>
        /// The form of a race room's entry: each field must be filled.
        /// </summary>
        public static readonly List<Field> RaceForm = new List<Field>
        {
            new Field("realName", FieldType.STRING) { DisplayName = "姓名" }
        };

        /// <summary>
        /// (user, race room) of each race entry.
        /// </summary>
        public readonly HashSet<Tuple<Account, long>> RaceEntries = new HashSet<Tuple<Account, long>>();

        readonly Dictionary<long, List<HallTable>> _tables = new Dictionary<long, List<HallTable>>();

        /// <summary>
        /// The room of each connection inside one.
        /// </summary>
        public readonly Dictionary<Connection, Room> RoomOf = new Dictionary<Connection, Room>();

        /// <summary>
        /// The tables of a room, made on first use; their Info is the room's TableList, so the room
        /// goes out with its tables as they are.
        /// </summary>
        public List<HallTable> Tables(Room room)
        {
            List<HallTable> tables;
            if (!_tables.TryGetValue(room.RoomId, out tables))
            {
                tables = _tables[room.RoomId] = Enumerable.Range(0, TablesPerRoom).Select(id => new HallTable(this, room, id)).ToList();
                room.TableList.AddRange(tables.Select(x => x.Info));
            }
            return tables;
        }

        /// <summary>
        /// The table where the connection sits, or null.
        /// </summary>
        public HallTable TableOf(Connection conn)
        {
            Room room;
            return RoomOf.TryGetValue(conn, out room) ? Tables(room).Find(x => x.Conns.Contains(conn)) : null;
        }

        public void SendToRoom(Room room, int cmdId, ISendable message)
        {
            foreach (var pair in RoomOf.Where(x => x.Value == room).ToList())
            {
                pair.Key.Send(cmdId, message);
            }
        }

        /// <summary>
        /// Enters (room) or leaves (null) the connection's room, and tells every hall client the
        /// room's new player count.
        /// </summary>
        public void MoveTo(Connection conn, Room room)
        {
            Room old;
            if (RoomOf.TryGetValue(conn, out old))
            {
                RoomOf.Remove(conn);
                CountPlayers(conn, old, 0);
            }
            if (room != null)
            {
                RoomOf[conn] = room;
                CountPlayers(conn, room, 1);
            }
        }

        void CountPlayers(Connection conn, Room room, int inOrOut)
        {
            room.CurrentPlayerNum = RoomOf.Count(x => x.Value == room);
            var message = new BRoomInOut(inOrOut, room.RoomId, (int)room.CurrentPlayerNum, conn.Account.Nickname);
            foreach (var other in conn.Listener.Connections.Where(x => x.Account != null).ToList())
            {
                other.Send(Cmd.BRoomInOut, message);
            }
        }
    }
}
