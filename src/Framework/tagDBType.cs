namespace ObdaLin.Framework
{
	/// <summary>
	/// 数据库类型
	/// </summary>
	public enum tagDBType
	{
		PostgreSQL
	}
}
