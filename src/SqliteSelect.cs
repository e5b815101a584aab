/*
 * Reads from the SQLite database returned by SqliteConnections.getmusteriler(). Each static method
 * opens its own connection inside a using block, runs one query and returns a DataTable, a row
 * count, a single value or a small array of formatted totals; the connection is disposed as the
 * method returns. No state is shared between calls, so they can be made in any order. The
 * date-range listings splice a caller-chosen column name into the SQL, and that name is first
 * checked by Kolon, while all other input values are bound as parameters.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace Pos_takip_4
{
    public class SqliteSelect
    {
        /// <summary>
        /// Column names cannot be bound as SQL parameters, so the name is pasted into the query
        /// text. This check rejects null and anything not shaped like a plain identifier (a letter
        /// or underscore, then letters, digits or underscores). For example "tarih" passes, while
        /// "tarih;x" or "1tar" throws ArgumentException.
        /// </summary>
        private static string Kolon(string ad)
        {
            if (ad == null || !Regex.IsMatch(ad, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                throw new ArgumentException("Geçersiz kolon adı", "ad");
            }
            return ad;
        }
        /// <summary>
        /// Expects at least three values: [0] the column to filter on, and [1] and [2] the lower
        /// and upper bounds. With fewer, indexing throws IndexOutOfRangeException. BETWEEN includes
        /// both bounds, so ("vade", a, b) returns rows whose vade is greater than or equal to a and
        /// less than or equal to b.
        /// </summary>
        public static DataTable AnaEkranlistele(params string[] parametreler)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                // Only parametreler[0] reaches the SQL text, and only after Kolon has passed it.
                // The bounds stay in @tar1 and @tar2 as string parameters.
                SQLiteCommand komut = new SQLiteCommand("select Kimlik,tarih,aciklama,banka,vade,gelen,gider,kod,kart from durum where  " + Kolon(parametreler[0]) + " between @tar1 and @tar2", baglan);
                komut.Parameters.AddWithValue("@tar1",parametreler[1]);
                komut.Parameters.AddWithValue("@tar2", parametreler[2]);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
               DataSet dsn = new DataSet();
               da.Fill(dsn);
               // The adapter fills a single result table, so index 0 is the rows of this select.
               dt = dsn.Tables[0];
               return dt;
            }

        }
        /// <summary>
        /// Returns how many rows Bilgiler holds, so 0 means the table is empty. Every row is loaded
        /// just to be counted.
        /// </summary>
        public static int bilgivarmi()
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("select * from Bilgiler", baglan);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                return dt.Rows.Count;
            }
        }
        public static string Firmaadi()
        {
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand com = new SQLiteCommand("Select Firma From Bilgiler", baglan);
                baglan.Open();
                // ExecuteScalar returns the first column of the first row, or null when there are
                // no rows. A NULL Firma comes back as DBNull, whose ToString is also "".
                object sonuc = com.ExecuteScalar();
                if (sonuc != null)
                {
                    return sonuc.ToString();
                }
                else
                { return ""; }
            }
        }
        /// <summary>
        /// Returns the row count of durum as text, for example "0" on an empty table. The whole
        /// table is loaded to get it.
        /// </summary>
        public static string Sartsiz()
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("select * from durum", baglan);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                return dt.Rows.Count.ToString();
            }
        }
        /// <summary>
        /// Follows the same parameter contract as AnaEkranlistele, but selects kart and vtarih in
        /// place of vade.
        /// </summary>
        public static DataTable ikinciEkranlistele(params string[] parametreler)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("select Kimlik,tarih,aciklama,banka,kart,vtarih,gelen,gider,kod from durum where  " + Kolon(parametreler[0]) + " between @tar1 and @tar2", baglan);
                komut.Parameters.AddWithValue("@tar1", parametreler[1]);
                komut.Parameters.AddWithValue("@tar2", parametreler[2]);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                return dt;
            }

        }
        public static DataTable BankalariGetir()
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("Select * From bankaoran",baglan);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                return dt;
            }
        }
        /// <summary>
        /// Reads only the first row of yedekyeri. With no rows, Rows[0] throws
        /// IndexOutOfRangeException, so the table must hold at least one row.
        /// </summary>
        public static string Yedekyeri()
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("select yer from yedekyeri", baglan);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                return dt.Rows[0][0].ToString();
            }
        }
        public static string GuncellemeKontrol()
        {
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand com = new SQLiteCommand("SELECT Surum from Guncelleme", baglan);
                baglan.Open();
                // This needs a row in Guncelleme: with none, sonuc is null and ToString throws
                // NullReferenceException.
                object sonuc = com.ExecuteScalar();
                return sonuc.ToString();
            }

        }
        /// <summary>
        /// Returns gelen, gider and kod for every durum row whose kod equals the argument. The
        /// result is an empty table when none match.
        /// </summary>
        public static DataTable Islemtutari(string kod)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("Select gelen,gider,kod from durum where kod=@kod", baglan);
                komut.Parameters.AddWithValue("@kod",kod);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                return dt;
            }
        }
        /// <summary>
        /// Like Yedekyeri, this reads the first row of sifre and needs at least one row to exist.
        /// SqliteUpdate.kayirma writes this column.
        /// </summary>
        public static String kaydirma()
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("select kaydirma from sifre", baglan);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                return dt.Rows[0][0].ToString();
            }
        }
        /// <summary>
        /// Reads the sifre column from the first row of the sifre table, which SqliteUpdate.Sifre
        /// overwrites in every row.
        /// </summary>
        public static string Sifre()
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("select sifre from sifre", baglan);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                return dt.Rows[0][0].ToString();
            }

        }
        public static DataTable Bilgiler()
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("select Tarih,Marka,IsletimSistemi,Islemci,UrunKod,Il,Ilce,Firma,Unvan,Gsm,Mail,Lisans,Ucret from Bilgiler", baglan);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                return dt;
            }

        }
        public static DataTable HesaplariGetir()
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("Select * From hesaplar", baglan);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                return dt;
            }
        }
        /// <summary>
        /// The sixteen columns a1 to a16 come back in the same order in which
        /// SqliteUpdate.Bankaoranlar writes them. hesapp selects the row or rows.
        /// </summary>
        public static DataTable OranlariGetir(string hesap)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("Select a1,a2,a3,a4,a5,a6,a7,a8,a9,a10,a11,a12,a13,a14,a15,a16 From bankaoran where hesapp=@hesapp", baglan);
                komut.Parameters.AddWithValue("@hesapp",hesap);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                return dt;
            }
        }
        /// <summary>
        /// Sums gelen and gider over durum rows whose tur is 'POS'. It returns three strings
        /// formatted as currency with two decimals in the current culture: [0] the gelen total, [1]
        /// the gider total and [2] their sum.
        /// </summary>
        public static string[]  BakiyelerToplami(params string[] parametreler)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("select gelen,gider from durum where  tur= 'POS'", baglan);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                decimal gelen = 0,gider=0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each value is converted from its text form using the current culture. A NULL
                    // cell becomes "" and makes Convert.ToDecimal throw FormatException.
                    gelen += Convert.ToDecimal(dt.Rows[i][0].ToString());
                    gider += Convert.ToDecimal(dt.Rows[i][1].ToString());
                }
                string[] sonuc = new string[3];
                sonuc[0]= gelen.ToString("C2");
                sonuc[1]= gider.ToString("C2");
                // This adds the two totals rather than subtracting them. For example, gelen rows
                // 100 and 50 with gider rows 0 and 30 give 150, 30 and 180.
                sonuc[2] = (gelen+gider).ToString("C2");
                return sonuc;

            }

        }
        /// <summary>
        /// Returns durum from the first row of ilkgiris, which SqliteUpdate.ilkgirisguncelle
        /// changes from 'no' to 'ok'. The table must hold at least one row.
        /// </summary>
        public static string İlkGiris()
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("select durum from ilkgiris", baglan);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                return dt.Rows[0][0].ToString();
            }
        }
        public static string Kimlik()
        {
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                // MAX always yields exactly one row. On an empty durum table that row is NULL,
                // which arrives as DBNull, so the method returns "" rather than throwing.
                SQLiteCommand com = new SQLiteCommand("select MAX(Kimlik) from durum", baglan);
                baglan.Open();
                object sonuc = com.ExecuteScalar();
                return sonuc.ToString();
            }
        }
        /// <summary>
        /// Reads yardim from the first row of ilkgiris. SqliteUpdate.yardim sets this value to
        /// 'ok'.
        /// </summary>
        public static string yardim()
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
            {
                SQLiteCommand komut = new SQLiteCommand("select yardim from ilkgiris", baglan);
                baglan.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(komut);
                DataSet dsn = new DataSet();
                da.Fill(dsn);
                dt = dsn.Tables[0];
                return dt.Rows[0][0].ToString();
            }
        }
    }
}
