using System;
using System.Configuration;

namespace ObdaLin.Framework
{
	/// <summary>
	/// 登录信息:AP服务器的连接字符串与登录用户
	/// </summary>
	[Serializable]
	public class LoginUser
	{
		public string ConnString;
		public tagDBType DBType=tagDBType.PostgreSQL;
		public string UserNo;

		/// <summary>
		/// 连接字符串取自服务端设置(appSettings,键为AP服务器名)
		/// </summary>
		public LoginUser(string APServer)
		{
			ConnString=ConfigurationManager.AppSettings[APServer];
		}
	}
}
