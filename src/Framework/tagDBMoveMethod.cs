namespace ObdaLin.Framework
{
	/// <summary>
	/// 取数方式
	/// </summary>
	public enum tagDBMoveMethod
	{
		dbWholeData
	}
}
