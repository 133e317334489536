using System.Collections;

using PersonalTasks.DAO.UTILITY;

namespace PersonalTasks.INFO
{
	/// <summary>
    /// INFO_List means a kind of INFO.
	///	</summary>
	public class INFO_List
	{
        // Private
        private BSeeker m_Seeker;
        private ArrayList m_List;

		/////////////////////////////////////
		//get/set method.
		
        public BSeeker Seeker
        {
            set
            {
                m_Seeker=value;
            }
            get
            {
                return m_Seeker;
            }
        }
        
        /// <summary>
        ///  Constructor.
        /// </summary>
        public INFO_List()
        {
            m_List=new ArrayList();
        }

        /// <summary>
        ///  get the size of the inner-arraylist.
        /// </summary>
        /// <returns>the size of the inner-arraylist.</returns>
        public int size()
        {
            return m_List.Count;
        }

        /// <summary>
        ///  add the information to the inner-arraylist.
        /// </summary>
        /// <param name="Info">information.</param>
        public void add(IINFO Info)
        {
            m_List.Add(Info);
        }    

        /// <summary>
        ///  get the information in the inner-arraylist according to the index.
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>INFO</returns>
        public IINFO getInfo(int index)
        {
            // Throws ArgumentOutOfRangeException when index is outside 0..size()-1, and
            // InvalidCastException if a non-IINFO was stored.
            return (IINFO)this.m_List[index];
        }
	}
}
