// Stand-in for the Jet OLE DB provider's OleDbCommand (System.Data.OleDb), which Mono does not
// implement. The statement runs through Mono.Data.Sqlite on the stand-in connection.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        private SqliteCommand m_Command;

        public OleDbCommand(string Sql, OleDbConnection Connection)
        {
            m_Command = new SqliteCommand(Sql, Connection.Connection);
        }

        public int ExecuteNonQuery()
        {
            return m_Command.ExecuteNonQuery();
        }
    }
}
