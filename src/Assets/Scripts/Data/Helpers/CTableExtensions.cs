/*
 * Extension helpers over a table's four fixed seat fields: a one-based display number, a
 * seat-ordered user array, lookup by username, and assignment by zero-based seat index.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Data.Helpers
{
    public static class CTableExtensions
    {
        public static long DispInd(this Table table)
        {
            return table.TableId + 1;
        }

        public static User[] GetUserArray(this Table table)
        {
            // Seats 0–3 map to User1–User4, and a seat whose Has flag is false yields null, so the
            // array always has length four.
            return new[]
                {
                    table.HasUser1 ? table.User1 : null, 
                    table.HasUser2 ? table.User2 : null,
                    table.HasUser3 ? table.User3 : null,
                    table.HasUser4 ? table.User4 : null
                };
        }

        public static User FindUser(this Table table, string username)
        {
            // Tests for null rather than the Has flags, unlike GetUserArray, and returns the first
            // of User1–User4 whose username matches, or null.
            if (table.User1 != null && table.User1.Username == username) return table.User1;
            if (table.User2 != null && table.User2.Username == username) return table.User2;
            if (table.User3 != null && table.User3.Username == username) return table.User3;
            if (table.User4 != null && table.User4.Username == username) return table.User4;

            return null;
        }

        public static void SetUser(this Table table, int seat, User user)
        {
            // Seats outside 0–3 are ignored without any message; for example, seat 4 changes
            // nothing.
            if (seat < 0 || seat > 3) return;
            switch (seat)
            {
                case 0:
                    table.User1 = user;
                    break;
                case 1:
                    table.User2 = user;
                    break;
                case 2:
                    table.User3 = user;
                    break;
                case 3:
                    table.User4 = user;
                    break;
            }
        }
    }
}
