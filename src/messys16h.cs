/*
 * Sets up messys16h keyed by SYS_ID, SYS_CODE, SYS_YY and SYS_MM. The default query sorts by the
 * same four columns.
 */
namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// logic for 'messys16h'.
	/// </summary>
	public class messys16h : ObdaLin.DBAccess.logicBase
	{
		public messys16h()
		{
			mainDataTable="messys16h";
			KeyList="SYS_ID,SYS_CODE,SYS_YY,SYS_MM";
			mainSelectSQL="select * from messys16h order by sys_id,sys_code,sys_yy,sys_mm";
		}
	}
}
