// Stand-in for the Jet OLE DB provider's OleDbDataAdapter (System.Data.OleDb), which Mono does not
// implement. The query runs through Mono.Data.Sqlite's adapter on the stand-in connection.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter
    {
        private SqliteDataAdapter m_Adapter;

        public OleDbDataAdapter(string Sql, OleDbConnection Connection)
        {
            m_Adapter = new SqliteDataAdapter(Sql, Connection.Connection);
        }

        public int Fill(DataSet Set, int StartRecord, int MaxRecords, string SrcTable)
        {
            return m_Adapter.Fill(Set, StartRecord, MaxRecords, SrcTable);
        }

        public int Fill(DataTable Table)
        {
            return m_Adapter.Fill(Table);
        }
    }
}
