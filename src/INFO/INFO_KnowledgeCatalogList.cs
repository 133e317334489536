namespace PersonalTasks.INFO
{
	/// <summary>
    /// knowledge-catalog list.
	///	</summary>
	public class INFO_KnowledgeCatalogList:INFO_List
	{
        /// <summary>
        /// constructor.
        /// </summary>
        public INFO_KnowledgeCatalogList()
        {
        }

        /// <summary>
        /// get the sub-catalog according to the parentId.
        /// </summary>
        /// <param name="ParentId"></param>
        /// <returns></returns>
        public INFO_KnowledgeCatalogList getSubListByParentId(int ParentId)
        {
            // Only direct children are returned; walking deeper levels means calling this again
            // for each child.
            INFO_KnowledgeCatalogList KnowledgeCatalogList=new INFO_KnowledgeCatalogList();

            // get information.
            for(int i=0;i<size();i++)
            {
                // The catalogs in the result are the same objects as in this list.
                INFO_KnowledgeCatalog myKnowledgeCatalogInfo=(INFO_KnowledgeCatalog)getInfo(i);
                
                if(myKnowledgeCatalogInfo.ParentCatalogId==ParentId)
                {
                    KnowledgeCatalogList.add(myKnowledgeCatalogInfo);
                }
            }

            return KnowledgeCatalogList;
        }
	}
}
