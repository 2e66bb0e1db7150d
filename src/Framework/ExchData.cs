using System;
using System.Collections;

namespace ObdaLin.Framework
{
	/// <summary>
	/// 客户端与服务端之间传递的参数包,以字符串为键
	/// </summary>
	[Serializable]
	public class ExchData
	{
		private Hashtable m_values=new Hashtable();

		/// <summary>
		/// 执行是否成功,出错时设为false
		/// </summary>
		public bool isSuccess=true;

		public object this[string key]
		{
			get{return m_values[key];}
			set{m_values[key]=value;}
		}
	}
}
