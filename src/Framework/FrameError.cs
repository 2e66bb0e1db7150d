using System;

namespace ObdaLin.Framework
{
	/// <summary>
	/// 传给客户端的错误,只带文字
	/// </summary>
	[Serializable]
	public class FrameError
	{
		public string Message;

		public FrameError(string message)
		{
			Message=message;
		}
		public FrameError(Exception e,string message)
		{
			Message=message.Length!=0?message:e.Message;
		}
	}
}
