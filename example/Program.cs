/*
 * Prints the company name, every row whose tarih lies between the two command-line dates, then the
 * gelen, gider and balance totals.
 */
using System;
using System.Data;
using Pos_takip_4;

// Usage: dotnet run --project example -- 2026-01-01 2026-12-31
Console.WriteLine("Firma: " + SqliteSelect.Firmaadi());
foreach (DataRow satir in SqliteSelect.AnaEkranlistele("tarih", args[0], args[1]).Rows)
{
    Console.WriteLine(string.Join(" | ", satir.ItemArray));
}
string[] toplam = SqliteSelect.BakiyelerToplami();
Console.WriteLine("Gelen: " + toplam[0] + "  Gider: " + toplam[1] + "  Bakiye: " + toplam[2]);
