using System;

namespace ObdaLin.Framework
{
	/// <summary>
	/// 记录是否已存在的结果
	/// </summary>
	[Serializable]
	public class RecordExist
	{
		public string MsgString;
		public bool IsRecordExist;
	}
}
