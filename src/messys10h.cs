/*
 * Sets up generic access to messys10h, keyed by pb_no, with rows listed by module and then by
 * pb_no.
 */
namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// logic for 'messys10h'.
	/// </summary>
	public class messys10h : ObdaLin.DBAccess.logicBase
	{
		public messys10h()
		{
			mainDataTable="messys10h";
			KeyList="pb_no";
			mainSelectSQL="SELECT * FROM messys10h order by modul_no,pb_no";
		}
	}
}
