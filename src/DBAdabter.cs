/*
 * Wraps one SQLite connection for running SQL text. The connection-string constructor opens the
 * connection, and ExecuteNonQuery reopens it before each command if needed. The query methods fill
 * a DataSet through a data adapter and return its first table, binding any parameters by position.
 * CloseConnection closes the connection but keeps the object for later reopening.
 */
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace MongolianSpellChecker
{
    public class DBAdabter
    {
        private SQLiteConnection sql_con;
        private SQLiteCommand sql_cmd;
        private SQLiteDataAdapter DB;

        private string connectionString;
        private bool isEncrypted = true;

        public DBAdabter()
        {
        }

        public DBAdabter(string connectionString)
        {
            this.connectionString = connectionString;
            this.SetConnection(connectionString);
        }

        public void SetConnection(string connectionString)
        {         
            // The connection object is created only once. Later calls ignore a different
            // connection string and only reopen the existing connection when it is closed or
            // broken.
            if (sql_con == null)
            {
                sql_con = new SQLiteConnection(connectionString);
            }
            if (sql_con.State == ConnectionState.Closed || sql_con.State == ConnectionState.Broken)
            {
                sql_con.Open();
            }            
        }

        public void ExecuteNonQuery(string query)
        {
            SetConnection(connectionString);
            sql_cmd = sql_con.CreateCommand();
            sql_cmd.CommandText = query;
            sql_cmd.ExecuteNonQuery();
        }

        private DataSet ExecuteQueryDS(string query, object[] parameters)
        {
            SQLiteDataAdapter DB = new SQLiteDataAdapter(query, sql_con);
            if (parameters != null)
            {
                for (int i = 0; i < parameters.Length; i++)
                {
                    // For example, parameters {"a", 5} bind "a" to @0 and 5 to @1, so the query
                    // text must use those names.
                    DB.SelectCommand.Parameters.Add(new SQLiteParameter("@" + i, parameters[i]));
                }
            }
            DataSet DS = new DataSet();
            DB.Fill(DS);
            return DS;
        }

        public DataTable ExecuteQueryDS(string query)
        {
            // Indexing Tables[0] needs the query to return at least one result set.
            return ExecuteQueryDS(query, null).Tables[0];
        }

        public DataTable ExecuteQueryDT(string query)
        {
            return ExecuteQueryDS(query, null).Tables[0];
        }

        public DataTable ExecuteQueryDT(string query, object[] parameters)
        {
            return ExecuteQueryDS(query, parameters).Tables[0];
        }

        public void CloseConnection()
        {
            if (sql_con != null && sql_con.State != ConnectionState.Closed)
            {
                sql_con.Close();
            }
        }
    }
}
