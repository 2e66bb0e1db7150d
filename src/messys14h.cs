/*
 * Sets up generic access to messys14h with the composite key sys_id, sys_code, and the default
 * query sorts by the same columns.
 */
namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// logic for 'messys14h'.
	/// </summary>
	public class messys14h : ObdaLin.DBAccess.logicBase
	{
		public messys14h()
		{
			mainDataTable="messys14h";
			KeyList="sys_id,sys_code";
			mainSelectSQL="select * from messys14h order by sys_id,sys_code";
		}
	}
}
