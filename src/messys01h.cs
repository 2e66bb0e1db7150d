using ObdaLin.DBAccess;
namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// 模块定义
	/// </summary>
	public class messys01h:logicBase
	{
		/// <summary>
		/// 构造
		/// </summary>
		public messys01h()
		{
			mainDataTable="messys01h";
			// The key is modul_no. Default reads follow modul_index.
			KeyList="modul_no";
			mainSelectSQL="SELECT * FROM messys01h order by modul_index";
		}
	}
}
