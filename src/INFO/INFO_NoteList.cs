namespace PersonalTasks.INFO
{
	/// <summary>
    /// INFO_NoteList
	///	</summary>
	public class INFO_NoteList:INFO_List
	{
        /// <summary>
        ///  constructor
        /// </summary>
        public INFO_NoteList()
        {
        }
	}
}
