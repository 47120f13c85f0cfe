/*
 * Exercises DBAdabter against in-memory SQLite databases: running statements, reading rows,
 * binding positional parameters, reconnecting after close, and surfacing SQLite errors for missing
 * tables.
 */
using System.Data.SQLite;
using MongolianSpellChecker;
using Xunit;

public class DBAdabterTests
{
    [Fact]
    public void RunsStatementsAndReadsRows()
    {
        var db = new DBAdabter("Data Source=:memory:");
        db.ExecuteNonQuery("CREATE TABLE words (word TEXT, n INTEGER)");
        db.ExecuteNonQuery("INSERT INTO words VALUES ('сайн', 1), ('ном', 2)");
        Assert.Equal(2, db.ExecuteQueryDT("SELECT * FROM words").Rows.Count);
        Assert.Equal("ном", db.ExecuteQueryDS("SELECT word FROM words WHERE n = 2").Rows[0][0]);
    }

    [Fact]
    public void BindsParametersInOrder()
    {
        var db = new DBAdabter();
        db.SetConnection("Data Source=:memory:");
        db.ExecuteNonQuery("CREATE TABLE words (word TEXT, n INTEGER)");
        db.ExecuteNonQuery("INSERT INTO words VALUES ('сайн', 1), ('ном', 2), ('ном', 3)");
        // Values bind by array position, so @0 is 'ном' and @1 is 2; of the two 'ном' rows, only n
        // = 3 passes.
        var rows = db.ExecuteQueryDT("SELECT n FROM words WHERE word = @0 AND n > @1", new object[] { "ном", 2 });
        Assert.Equal(1, rows.Rows.Count);
        // System.Data.SQLite reads INTEGER columns back as Int64, hence the long literal.
        Assert.Equal(3L, rows.Rows[0][0]);
    }

    [Fact]
    public void ClosesAndReopensOnNextStatement()
    {
        var db = new DBAdabter("Data Source=:memory:");
        db.ExecuteNonQuery("CREATE TABLE words (word TEXT)");
        db.CloseConnection();
        // A :memory: database vanishes when its connection closes, so recreating the table
        // succeeds only on a fresh connection.
        db.ExecuteNonQuery("CREATE TABLE words (word TEXT)");
        Assert.Empty(db.ExecuteQueryDT("SELECT * FROM words").Rows);
    }

    [Fact]
    public void MissingTableThrows()
    {
        var db = new DBAdabter("Data Source=:memory:");
        Assert.Throws<SQLiteException>(() => db.ExecuteNonQuery("DELETE FROM missing"));
        Assert.Throws<SQLiteException>(() => db.ExecuteQueryDT("SELECT * FROM missing"));
    }
}
