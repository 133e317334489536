namespace PersonalTasks.INFO
{
	/// <summary>
    /// INFO_TaskList.
	///	</summary>
	public class INFO_TaskList:INFO_List
	{
        /// <summary>
        ///  constructor.
        /// </summary>
        public INFO_TaskList()
        {
        }

        /// <summary>
        ///  get the sub-task according to the parentId.
        /// </summary>
        /// <param name="ParentId">the id of the parent-task.</param>
        /// <returns>the sub-task-list of the parentId.</returns>
        public INFO_TaskList getSubListByParentId(int ParentId)
        {
            INFO_TaskList TaskList=new INFO_TaskList();

            // get information.
            for(int i=0;i<size();i++)
            {
                // The direct sub-tasks of ParentId; the objects are shared with this list, and an
                // empty list comes back when none match.
                INFO_Task myTaskInfo=(INFO_Task)getInfo(i);
                if(myTaskInfo.ParentId==ParentId)
                {
                    TaskList.add(myTaskInfo);
                }
            }

            return TaskList;
        }
	}
}
