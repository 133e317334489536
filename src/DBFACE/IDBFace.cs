using System.Data;

namespace PersonalTasks.DBFACE
{
	/// <summary>
	///	IDBFace is the interface to the database.
	/// </summary>
	public interface IDBFace
	{
		void connect();

		DataTable select(string Sql,int StartIndex,int MaxRecord);

		int update(string Sql);

		int count(string Sql);

		void close();
	}
}
