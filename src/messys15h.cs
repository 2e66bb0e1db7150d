/*
 * Sets up messys15h keyed by SYS_ID, SYS_CODE and SYS_YY. The default query orders rows by those
 * three columns.
 */
namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// logic for 'messys15h'.
	/// </summary>
	public class messys15h : ObdaLin.DBAccess.logicBase
	{
		public messys15h()
		{
			mainDataTable="messys15h";
			KeyList="SYS_ID,SYS_CODE,SYS_YY";
			mainSelectSQL="select * from messys15h order by sys_id,sys_code,sys_yy";
			}
	}
}
