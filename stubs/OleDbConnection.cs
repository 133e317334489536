// Stand-in for the Jet OLE DB provider's OleDbConnection (System.Data.OleDb), which Mono does not
// implement. The database file named by the connection string's Data Source is opened through
// Mono.Data.Sqlite instead.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private SqliteConnection m_Connection;

        public OleDbConnection(string ConnectionString)
        {
            DbConnectionStringBuilder Builder = new DbConnectionStringBuilder();
            Builder.ConnectionString = ConnectionString;
            m_Connection = new SqliteConnection("Data Source=" + Builder["Data Source"]);
        }

        internal SqliteConnection Connection
        {
            get { return m_Connection; }
        }

        public void Open()
        {
            m_Connection.Open();
        }

        public void Close()
        {
            m_Connection.Close();
        }
    }
}
