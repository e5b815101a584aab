/*
 * Writes to the same SQLite database through SqliteConnections.getmusteriler(), with each static
 * method opening and disposing its own connection for a single UPDATE. The methods write the
 * tables and columns that the SqliteSelect readers return, and all values are bound as parameters.
 * Most statements have no WHERE clause, so they change every row of their table. The exceptions
 * are ilkgirisguncelle and Bankaoranlar.
 */
using System.Data.SQLite;

namespace Pos_takip_4
{
    public class SqliteUpdate
    {

        /// <summary>
        /// Sets yardim to 'ok' in every ilkgiris row. After that, SqliteSelect.yardim returns "ok".
        /// </summary>
        public static void yardim()
        {
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                // The command is created without a connection, so it must be attached before
                // ExecuteNonQuery.
                SQLiteCommand cmd = new SQLiteCommand("Update ilkgiris set yardim='ok'");
                cmd.Connection = baglan;
                baglan.Open();
                cmd.ExecuteNonQuery();
            }
           
        } 
        public static void ilkgirisguncelle()
        {
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand cmd = new SQLiteCommand();
                // Only rows still at 'no' are changed. Running this again once they are 'ok'
                // matches no rows and changes nothing.
                cmd.CommandText = "Update  ilkgiris set durum=@durum where durum='no'";
                cmd.Parameters.AddWithValue("@durum", "ok");
                cmd.Connection = baglan;
                baglan.Open();
                cmd.ExecuteNonQuery();
            }
            
        }
        /// <summary>
        /// Overwrites the contact fields in every Bilgiler row with the given values. Other
        /// columns, such as Lisans and Ucret, stay as they are.
        /// </summary>
        public static void Bilgiler(string unvan, string gsm, string mail, string il, string ilce, string firma)
        {
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand cmd = new SQLiteCommand("Update Bilgiler set Unvan=@unvan,Gsm=@gsm,Mail=@mail,Il=@il,Ilce=@ilce,Firma=@firma");
                cmd.Parameters.AddWithValue("@unvan", unvan);
                cmd.Parameters.AddWithValue("@gsm", gsm);
                cmd.Parameters.AddWithValue("@mail", mail);
                cmd.Parameters.AddWithValue("@il", il);
                cmd.Parameters.AddWithValue("@ilce", ilce);
                cmd.Parameters.AddWithValue("@firma", firma);
                cmd.Connection = baglan;
                baglan.Open();
                cmd.ExecuteNonQuery();
            }
           
        }
        /// <summary>
        /// Sets the location that SqliteSelect.Yedekyeri reads, in every yedekyeri row.
        /// </summary>
        public static void YedekYeri(string yer)
        {
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand cmd = new SQLiteCommand("Update yedekyeri set yer=@yer");
                cmd.Parameters.AddWithValue("@yer", yer);
                cmd.Connection = baglan;
                baglan.Open();
                cmd.ExecuteNonQuery();
            }
           
        }
        /// <summary>
        /// Replaces the sifre column in every sifre row. The kaydirma column in the same table is
        /// left untouched.
        /// </summary>
        public static void Sifre(string sifre)
        {
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand cmd = new SQLiteCommand("Update sifre set sifre=@sifre");
                cmd.Parameters.AddWithValue("@sifre", sifre);
                cmd.Connection = baglan;
                baglan.Open();
                cmd.ExecuteNonQuery();
            }
           
        }
        /// <summary>
        /// Stores the value that SqliteSelect.GuncellemeKontrol returns. If Guncelleme has no rows,
        /// nothing is written.
        /// </summary>
        public static void GuncelSurum(string surum)
        {
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand cmd = new SQLiteCommand("Update Guncelleme set Surum=@Surum ");
                cmd.Parameters.AddWithValue("@Surum", surum);
                cmd.Connection = baglan;
                baglan.Open();
                cmd.ExecuteNonQuery();
            }
            
        }
        /// <summary>
        /// Writes the argument into the kaydirma column of every sifre row. SqliteSelect.kaydirma
        /// reads this value back.
        /// </summary>
        public static void kayirma(string ozellik)
        {
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand cmd = new SQLiteCommand("Update sifre set kaydirma=@kaydirma ");
                cmd.Parameters.AddWithValue("@kaydirma", ozellik);
                cmd.Connection = baglan;
                baglan.Open();
                cmd.ExecuteNonQuery();
            }
           
        }
        /// <summary>
        /// Needs seventeen values: [0] is the hesapp key and [1] to [16] go to a1 to a16 in order.
        /// With fewer, indexing throws IndexOutOfRangeException before the database is touched. An
        /// unknown hesapp updates no rows.
        /// </summary>
        public static void Bankaoranlar(params string[] parametreler)
        {
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand cmd = new SQLiteCommand("Update bankaoran set a1=@a1 ,a2=@a2 ,a3=@a3 ,a4=@a4 ,a5=@a5 ,a6=@a6 ,a7=@a7 ,a8=@a8 ,a9=@a9 ,a10=@a10 ,a11=@a11 ,a12=@a12 ,a13=@a13 ,a14=@a14 ,a15=@a15 ,a16=@a16 where hesapp=@hesapp");
                cmd.Parameters.AddWithValue("@hesapp", parametreler[0]);
                cmd.Parameters.AddWithValue("@a1", parametreler[1]);
                cmd.Parameters.AddWithValue("@a2", parametreler[2]);
                cmd.Parameters.AddWithValue("@a3", parametreler[3]);
                cmd.Parameters.AddWithValue("@a4", parametreler[4]);
                cmd.Parameters.AddWithValue("@a5", parametreler[5]);
                cmd.Parameters.AddWithValue("@a6", parametreler[6]);
                cmd.Parameters.AddWithValue("@a7", parametreler[7]);
                cmd.Parameters.AddWithValue("@a8", parametreler[8]);
                cmd.Parameters.AddWithValue("@a9", parametreler[9]);
                cmd.Parameters.AddWithValue("@a10", parametreler[10]);
                cmd.Parameters.AddWithValue("@a11", parametreler[11]);
                cmd.Parameters.AddWithValue("@a12", parametreler[12]);
                cmd.Parameters.AddWithValue("@a13", parametreler[13]);
                cmd.Parameters.AddWithValue("@a14", parametreler[14]);
                cmd.Parameters.AddWithValue("@a15", parametreler[15]);
                cmd.Parameters.AddWithValue("@a16", parametreler[16]);
                cmd.Connection = baglan;
                baglan.Open();
                cmd.ExecuteNonQuery();
            }
        }
      
    }
}
