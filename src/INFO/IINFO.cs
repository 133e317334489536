namespace PersonalTasks.INFO
{
	/// <summary>
    /// IINFO is the interface of every INFO record.
	///	</summary>
	public interface IINFO
	{
	}
}
