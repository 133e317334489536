namespace PersonalTasks.DBFACE
{
	/// <summary>
	///	DBFactory is a factory class to create IDBFace.
	/// </summary>
	public class DBFactory
	{
		/// <summary>
		///	create a IDBFace instance.
		/// </summary>
		/// <returns></returns>
		public static IDBFace createDBFace()
		{
            // Each call makes a new DBFace with its own connection.
            return new DBFace();
		}      
	}
}
