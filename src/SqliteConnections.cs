using System;
using System.Data.SQLite;
using System.IO;

namespace Pos_takip_4
{
    public class SqliteConnections
    {
        /// <summary>
        /// Returns a new connection, not yet opened, to musteriler.db beside the program. When the
        /// file is missing, it is made first by running musteriler.sql, which ships beside it.
        /// </summary>
        public static SQLiteConnection getmusteriler()
        {
            string yol = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "musteriler.db");
            if (!File.Exists(yol))
            {
                using (SQLiteConnection baglan = new SQLiteConnection("Data Source=" + yol))
                {
                    SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "musteriler.sql")), baglan);
                    baglan.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            return new SQLiteConnection("Data Source=" + yol);
        }
    }
}
