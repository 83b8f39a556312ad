// Stand-in for the game's H server: the requests of the rooms, the tables and the round.
using System;
using System.Collections.Generic;

namespace GameServer
{
    using Assets.Scripts.Communication;
    using Assets.Scripts.Communication.Proto;
    using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;
    using Up = Assets.Scripts.Communication.UpperPart;

    public static class HallHandlers
    {
        public static void Register(Listener h)
        {
            h.On<Up.ChooseRoom, ChooseRoom>((conn, msg) => OnChooseRoom(conn, msg.RoomId, null));
            h.On<Up.RequestChooseRoom, RequestChooseRoom>((conn, msg) => OnChooseRoom(conn, msg.RoomId, msg.ValueList));
            h.On<Up.LeaveRoom>(conn =>
            {
                LeaveRoom(conn);
                conn.Send(Cmd.LeaveRoomResult, new LeaveRoomResult(0) { RoomList = conn.State.Rooms });
            });
            h.On<Up.QuickStart>(QuickStart);
            // The match room's change-table: the server picks the table, as for a quick start.
            h.On<Up.Match>(QuickStart);
            h.On<Up.ChooseTable, ChooseTable>(OnChooseTable);
            h.On<Up.LeaveTable>(conn =>
            {
                var table = conn.State.TableOf(conn);
                if (table != null)
                {
                    table.Leave(conn);
                }
                // A spectator leaves without a seat.
                conn.State.StopWatching(conn);
                conn.Send(Cmd.LeaveTableResult, new LeaveTableResult(0) { TableList = conn.State.RoomOf[conn].TableList });
            });
            h.On<Up.ChooseSeat, ChooseSeat>((conn, msg) => conn.State.TableOf(conn).ChooseSeat(conn, msg.Seat));
            h.On<Up.Ready, Ready>((conn, msg) => conn.State.TableOf(conn).Ready(conn, msg.ReadyOrNot));
            h.On<Up.TempLeave, TempLeave>((conn, msg) => conn.State.TableOf(conn).TempLeave(conn, msg.TempLeaveOrNot));
            h.On<Up.ChuPai, ChuPai>((conn, msg) => conn.State.TableOf(conn).ChuPai(conn, msg.Chupai));
            h.On<Up.JinGong, JinGong>((conn, msg) => conn.State.TableOf(conn).JinGong(conn, msg.PokerId));
            h.On<Up.HuanGong, HuanGong>((conn, msg) => conn.State.TableOf(conn).HuanGong(conn, msg.PokerId));
            h.On<Up.KickOut, KickOut>((conn, msg) => conn.State.TableOf(conn).KickOut(conn, msg.Seat));
            // A client that goes away leaves its table and room.
            h.Closed += LeaveRoom;
        }

        static void QuickStart(Connection conn)
        {
            var current = conn.State.TableOf(conn);
            Sit(conn, conn.State.Tables(conn.State.RoomOf[conn]).Find(x => x != current && x.FreeSeat >= 0));
        }

        /// <summary>
        /// Refused, with the reason and a recharge, when the user's money is under the room's minimum; a race
        /// room is refused (code 4, the race info form) until the user has entered the race with its form's
        /// values (RequestChooseRoom). Otherwise the room's tables follow (GLoginResult), as its game server
        /// would send them.
        /// </summary>
        static void OnChooseRoom(Connection conn, long roomId, List<Field> values)
        {
            Room room = conn.State.Rooms.Find(x => x.RoomId == roomId);
            if (conn.Account.Money < room.MoneyThreshhold)
            {
                conn.Send(Cmd.ChooseRoomFail, new ChooseRoomFail(room.RoomId, (int)ResultType.LESS_THAN_THRESH_HOLD)
                {
                    Description = FailedReason.GetReasonFromResult(ResultType.LESS_THAN_THRESH_HOLD) + "：至少"
                        + CurrencyHelper.GetPriceLabel(room.MoneyThreshhold, (CurrencyHelper.CurrencyType)room.CurrencyType),
                    Prepayment = conn.State.Prepayments[0]
                });
                return;
            }
            var entry = Tuple.Create(conn.Account, room.RoomId);
            if (room.RaceId > 0 && values != null && values.Count == State.RaceForm.Count && values.TrueForAll(x => !string.IsNullOrWhiteSpace(x.StringValue)))
            {
                conn.State.RaceEntries.Add(entry);
            }
            if (room.RaceId > 0 && !conn.State.RaceEntries.Contains(entry))
            {
                // Code 4 has no ResultType name: ChooseRoomFail opens RaceInfoPanel with it.
                conn.Send(Cmd.ChooseRoomFail, new ChooseRoomFail(room.RoomId, 4) { Description = "报名" + room.RoomName + "，请填写：", NeedFieldList = State.RaceForm });
                return;
            }
            LeaveRoom(conn);
            conn.State.Tables(room);
            conn.State.MoveTo(conn, room);
            conn.Send(Cmd.ChooseRoomResult, new ChooseRoomResult(0) { RoomId = room.RoomId });
            conn.Send(Cmd.GLoginResult, new GLoginResult(0) { Room = room });
        }

        static void OnChooseTable(Connection conn, ChooseTable msg)
        {
            var table = conn.State.Tables(conn.State.RoomOf[conn]).Find(x => x.Info.TableId == msg.TableId);
            if (msg.Type > (int)CharacterType.Player)
            {
                PresenterHandlers.Watch(conn, table, msg.Type);
                return;
            }
            if (table.FreeSeat < 0)
            {
                conn.Send(Cmd.ChooseTableResult, new ChooseTableResult((int)ResultType.G_TABLE_FULL));
                return;
            }
            Sit(conn, table);
        }

        /// <summary>
        /// From another table, the player leaves it first.
        /// </summary>
        static void Sit(Connection conn, HallTable table)
        {
            var current = conn.State.TableOf(conn);
            if (current != null)
            {
                current.Leave(conn);
            }
            table.Sit(conn, table.FreeSeat);
        }

        static void LeaveRoom(Connection conn)
        {
            var table = conn.State.TableOf(conn);
            if (table != null)
            {
                table.Leave(conn);
            }
            conn.State.MoveTo(conn, null);
        }
    }
}
