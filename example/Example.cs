/*
 * Stores each word argument once in a words table of the given database, then prints every stored
 * row.
 */
#:project ../src
using MongolianSpellChecker;

if (args.Length == 0)
{
    Console.Error.WriteLine("usage: dotnet run example/Example.cs -- DATABASE WORD...");
    return 1;
}
var db = new DBAdabter("Data Source=" + args[0]);
db.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS words (word TEXT)");
foreach (var word in args.Skip(1))
{
    // The parameterized lookup skips words that are already stored, so no duplicate rows are
    // added.
    if (db.ExecuteQueryDT("SELECT word FROM words WHERE word = @0", new object[] { word }).Rows.Count == 0)
    {
        // Doubling single quotes keeps the word a single SQL string literal.
        db.ExecuteNonQuery("INSERT INTO words VALUES ('" + word.Replace("'", "''") + "')");
    }
}
foreach (System.Data.DataRow row in db.ExecuteQueryDT("SELECT word FROM words").Rows)
{
    Console.WriteLine(row["word"]);
}
db.CloseConnection();
return 0;
