/*
 * Tests SqliteSelect, SqliteUpdate and bilgisayarkod against the real musteriler.db file, so tests
 * cannot run side by side and the assembly attribute turns parallel runs off. Rows the project
 * never writes go in through Ekle, and Islem builds one durum row from it with fixed text, bank,
 * term, card and vtarih. Each test then reads back through the select calls and compares column
 * names, row values or formatted strings.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using Pos_takip_4;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    // Every test starts from a fresh database that getmusteriler() makes from the schema.
    public JobTests()
    {
        // File.Delete raises nothing when the file is absent, so the very first test also starts
        // cleanly.
        File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "musteriler.db"));
    }

    // Puts in the rows that no call of the project writes, as a user would.
    private static void Ekle(string sql, params object[] degerler)
    {
        // The connection is opened only after the command and its parameters are built, and the
        // using block closes it even when the insert fails.
        using (SQLiteConnection baglan = SqliteConnections.getmusteriler())
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, baglan);
            for (int i = 0; i < degerler.Length; i++)
            {
                // Names follow argument order, so the SQL must call the first value @p0, the
                // second @p1, and so on.
                cmd.Parameters.AddWithValue("@p" + i, degerler[i]);
            }
            baglan.Open();
            cmd.ExecuteNonQuery();
        }
    }

    private static void Islem(string tarih, string kod, decimal gelen, decimal gider, string tur)
    {
        // Binding is @p0 tarih, @p1 the fixed vtarih, @p2 gelen, @p3 gider, @p4 kod, @p5 tur;
        // tests pass gider as a negative amount.
        Ekle("insert into durum (tarih,aciklama,banka,vade,vtarih,gelen,gider,kod,kart,tur) values (@p0,'satis','Ziraat','30',@p1,@p2,@p3,@p4,'Visa',@p5)",
            tarih, "2026-04-01", gelen, gider, kod, tur);
    }

    private static string[] Kolonlar(DataTable dt)
    {
        // Names come back in table order, so equality checks the order as well as the set.
        return dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
    }

    [Fact]
    public void AnaEkranlistele_keeps_both_bounds_in_main_screen_columns()
    {
        Islem("2026-01-01", "K1", 100, 0, "POS");
        Islem("2026-02-01", "K2", 200, 0, "POS");
        Islem("2026-03-01", "K3", 300, 0, "POS");

        // Both bounds are inclusive: the 01-01 and 02-01 rows come back, the 03-01 row does not.
        DataTable dt = SqliteSelect.AnaEkranlistele("tarih", "2026-01-01", "2026-02-01");

        Assert.Equal(new[] { "Kimlik", "tarih", "aciklama", "banka", "vade", "gelen", "gider", "kod", "kart" }, Kolonlar(dt));
        Assert.Equal(new[] { "K1", "K2" }, dt.Rows.Cast<DataRow>().Select(r => r["kod"].ToString()));
    }

    [Fact]
    public void ikinciEkranlistele_gives_second_screen_columns()
    {
        Islem("2026-01-15", "K1", 100, 0, "POS");

        DataTable dt = SqliteSelect.ikinciEkranlistele("tarih", "2026-01-01", "2026-01-31");

        Assert.Equal(new[] { "Kimlik", "tarih", "aciklama", "banka", "kart", "vtarih", "gelen", "gider", "kod" }, Kolonlar(dt));
        Assert.Equal("2026-04-01", dt.Rows[0]["vtarih"]);
    }

    [Fact]
    public void Column_that_is_no_plain_identifier_throws_and_runs_nothing()
    {
        Islem("2026-01-15", "K1", 100, 0, "POS");

        // A bad column name must be rejected before any SQL runs; the count of 1 afterwards shows
        // durum still holds its row.
        Assert.Throws<ArgumentException>(() => SqliteSelect.AnaEkranlistele("tarih; drop table durum", "a", "z"));
        Assert.Throws<ArgumentException>(() => SqliteSelect.ikinciEkranlistele("tarih; drop table durum", "a", "z"));
        Assert.Equal("1", SqliteSelect.Sartsiz());
    }

    [Fact]
    public void Transaction_figures_count_highest_Kimlik_and_amounts_of_one_kod()
    {
        Islem("2026-01-01", "K1", 100, 0, "POS");
        Islem("2026-01-02", "K2", 0, -40, "POS");
        Islem("2026-01-03", "K1", 60, 0, "POS");

        // Sartsiz counts durum rows and Kimlik gives the highest Kimlik; on a fresh table three
        // inserts make both 3.
        Assert.Equal("3", SqliteSelect.Sartsiz());
        Assert.Equal("3", SqliteSelect.Kimlik());
        DataTable dt = SqliteSelect.Islemtutari("K1");
        Assert.Equal(new[] { 100m, 60m }, dt.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["gelen"])));
    }

    [Fact]
    public void Empty_tables_give_empty_company_name_and_Kimlik()
    {
        // Empty tables yield empty strings rather than null, while the count is the text 0.
        Assert.Equal("", SqliteSelect.Firmaadi());
        Assert.Equal("", SqliteSelect.Kimlik());
        Assert.Equal("0", SqliteSelect.Sartsiz());
    }

    [Fact]
    public void BakiyelerToplami_sums_POS_rows_only_and_adds_gider_to_gelen()
    {
        Islem("2026-01-01", "K1", 1000, 0, "POS");
        Islem("2026-01-02", "K2", 0, -250.5m, "POS");
        Islem("2026-01-03", "K3", 5000, -5000, "Nakit");

        string[] toplam = SqliteSelect.BakiyelerToplami();

        // Only POS rows count: gelen 1000 + 0 = 1000, gider 0 + -250.5 = -250.5, balance 1000 +
        // -250.5 = 749.5; the Nakit row's 5000 and -5000 are ignored, and each figure is C2 in the
        // current culture.
        Assert.Equal(new[] { 1000m.ToString("C2"), (-250.5m).ToString("C2"), 749.5m.ToString("C2") }, toplam);
    }

    [Fact]
    public void Company_details_entered_read_named_and_changed()
    {
        Assert.Equal(0, SqliteSelect.bilgivarmi());
        Ekle("insert into Bilgiler (Tarih,Firma,Lisans) values (@p0,@p1,@p2)", "2026-01-01", "Eski", "L1");
        Assert.Equal(1, SqliteSelect.bilgivarmi());

        SqliteUpdate.Bilgiler("Bay", "555", "a@b.c", "Ankara", "Cankaya", "Yeni Ltd");

        Assert.Equal("Yeni Ltd", SqliteSelect.Firmaadi());
        DataRow satir = SqliteSelect.Bilgiler().Rows[0];
        // Index 0 (Tarih) and 11 (Lisans) keep the inserted values, while 5 to 10 hold the six
        // updated fields, though not in the update's argument order.
        Assert.Equal(new object[] { "2026-01-01", "Ankara", "Cankaya", "Yeni Ltd", "Bay", "555", "a@b.c", "L1" },
            new[] { 0, 5, 6, 7, 8, 9, 10, 11 }.Select(i => satir[i]));
    }

    [Fact]
    public void Backup_location_changes()
    {
        SqliteUpdate.YedekYeri("/yedek");
        Assert.Equal("/yedek", SqliteSelect.Yedekyeri());
    }

    [Fact]
    public void Password_changes()
    {
        SqliteUpdate.Sifre("gizli");
        Assert.Equal("gizli", SqliteSelect.Sifre());
    }

    [Fact]
    public void Scrolling_setting_changes_and_leaves_password()
    {
        SqliteUpdate.Sifre("gizli");
        // Writing the scroll setting must not touch the stored password.
        SqliteUpdate.kayirma("acik");
        Assert.Equal("acik", SqliteSelect.kaydirma());
        Assert.Equal("gizli", SqliteSelect.Sifre());
    }

    [Fact]
    public void Version_changes()
    {
        SqliteUpdate.GuncelSurum("4.2");
        Assert.Equal("4.2", SqliteSelect.GuncellemeKontrol());
    }

    [Fact]
    public void First_run_flag_is_marked_done_alone()
    {
        // A fresh database has both flags at no, and each update call sets only its own flag to
        // ok.
        Assert.Equal("no", SqliteSelect.İlkGiris());
        SqliteUpdate.ilkgirisguncelle();
        Assert.Equal("ok", SqliteSelect.İlkGiris());
        Assert.Equal("no", SqliteSelect.yardim());
    }

    [Fact]
    public void Help_flag_is_marked_done_alone()
    {
        SqliteUpdate.yardim();
        Assert.Equal("ok", SqliteSelect.yardim());
        Assert.Equal("no", SqliteSelect.İlkGiris());
    }

    [Fact]
    public void Bank_rates_change_for_one_account_only()
    {
        Ekle("insert into bankaoran (hesapp) values (@p0)", "H1");
        Ekle("insert into bankaoran (hesapp) values (@p0)", "H2");
        // Sixteen rates, 1,5 through 16,5, read back as these strings; with the account name first
        // the call gets seventeen arguments.
        string[] oranlar = Enumerable.Range(1, 16).Select(i => i + ",5").ToArray();

        SqliteUpdate.Bankaoranlar(new[] { "H1" }.Concat(oranlar).ToArray());

        Assert.Equal(2, SqliteSelect.BankalariGetir().Rows.Count);
        Assert.Equal(oranlar, SqliteSelect.OranlariGetir("H1").Rows[0].ItemArray);
        Assert.All(SqliteSelect.OranlariGetir("H2").Rows[0].ItemArray, a => Assert.Equal(DBNull.Value, a));
        Assert.Empty(SqliteSelect.OranlariGetir("H3").Rows);
        // One rate short, sixteen arguments throw IndexOutOfRangeException, and the next line
        // shows H1's rates left as they were.
        Assert.Throws<IndexOutOfRangeException>(() => SqliteUpdate.Bankaoranlar(new[] { "H1" }.Concat(oranlar.Skip(1)).ToArray()));
        Assert.Equal(oranlar, SqliteSelect.OranlariGetir("H1").Rows[0].ItemArray);
    }

    [Fact]
    public void Accounts_are_listed()
    {
        Ekle("insert into hesaplar (hesap) values (@p0)", "Ziraat POS");
        Assert.Equal("Ziraat POS", SqliteSelect.HesaplariGetir().Rows[0]["hesap"]);
    }

    [Fact]
    public void MAC_is_an_up_adapter_address_in_WMI_form()
    {
        // Expected addresses are those of up, non-loopback adapters with a unicast address, bytes
        // as uppercase hex pairs joined by colons, so bytes 0A and 1B give 0A:1B.
        string[] adresler = NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.OperationalStatus == OperationalStatus.Up && n.GetIPProperties().UnicastAddresses.Count > 0)
            .Select(n => BitConverter.ToString(n.GetPhysicalAddress().GetAddressBytes()).Replace('-', ':'))
            .ToArray();

        string mac = bilgisayarkod.MAC();

        // DefaultIfEmpty lets a machine with no such adapter pass when MAC returns an empty
        // string, which the pattern also allows.
        Assert.Contains(mac, adresler.DefaultIfEmpty(""));
        Assert.Matches("^([0-9A-F]{2}(:[0-9A-F]{2}){5})?$", mac);
    }
}
