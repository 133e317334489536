using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Common;
using System.Data;

namespace PersonalTasks.DBFACE
{
	/// <summary>
	///	DBFace implements the IDBFace interface.
	/// </summary>
	public class DBFace : IDBFace
	{
		/// <summary>
		///	connection string.
		/// </summary>
		private static string strConnect="Provider=Microsoft.Jet.OLEDB.4.0;"+
			"Data Source=Tasks.tsk;";

		/// <summary>
		///	connection object.
		/// </summary>
		OleDbConnection conn;

	
		////////////////////////////////////////////////////////////////////

		/// <summary>
		///	Constructor
		///		initialize the OleDbConnection object.
		/// </summary>
		public DBFace()
		{
			// The connection is created here but not opened; connect() must run before select,
			// update or count.
			conn=new OleDbConnection(strConnect);
		}

		////////////////////////////////////////////////////////////////////

		/// <summary>
		///	Open the database 
		/// </summary>
		public void connect()
		{
			// open.
			try 
			{
				// An open failure is shown in a message box and handed on to the caller, so no
				// query runs on a closed connection.
				conn.Open();
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());				
				throw;
			}
		}

        ////////////////////////////////////////////////////////////////////

		/// <summary>
		///	Query the database.
		/// </summary>
		/// <param name="Sql">sql</param>
		/// <param name="StartIndex">start index.</param>
		/// <param name="MaxRecord">max record</param>
		/// <returns></returns>
        public DataTable select(string Sql,int StartIndex,int MaxRecord)
        {
            // Query the DB.
            DataSet ds=new DataSet();
            // The table is named "default" so that Fill can target it and the return statement can
            // find it by name.
            ds.Tables.Add(new DataTable("default"));

            OleDbDataAdapter da=new OleDbDataAdapter(Sql,conn);
            // Fill skips StartIndex rows and keeps at most MaxRecord of them, which gives simple
            // paging.
            da.Fill(ds,StartIndex,MaxRecord,"default");

            return ds.Tables["default"];
        }

		////////////////////////////////////////////////////////////////////

		/// <summary>
		///	update the database.
		/// </summary>
		/// <param name="Sql"></param>
		/// <returns></returns>
		public int update(string Sql)
		{
			OleDbCommand cmd=new OleDbCommand(Sql,conn);
            // Returns the number of rows the statement changed.
            return cmd.ExecuteNonQuery();
		}	

		////////////////////////////////////////////////////////////////////
        
        public int count(string Sql)
        {
            DataTable dt=new DataTable();
            OleDbDataAdapter da=new OleDbDataAdapter(Sql,conn);
            da.Fill(dt);
            // Reads the first cell of the first row, so the SQL must return a single scalar; with
            // no rows this throws IndexOutOfRangeException.
            return Convert.ToInt32(dt.Rows[0][0]);
        }
		
		////////////////////////////////////////////////////////////////////

		/// <summary>
		///	Close the db
		/// </summary>
		public void close()
		{
			conn.Close();
		}
	}
}
