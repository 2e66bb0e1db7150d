using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using Microsoft.Win32;
using ObdaLin.Framework;
using Xunit;

namespace ObdaLin.ZENVATIA.Tests
{
	/// <summary>
	/// The start: the host's registration and what a remote client gets through it.
	/// </summary>
	public class HostTests:ClientTestBase
	{
		[Fact]
		public void Start_ServesAppProxyToAClientOverTcp()
		{
			Save(proxy.SaveDataSYS04H,"messys04h",new object[]{"T_U1","pw","T_R1"});
			// the host in a domain of its own, as in its own process: the client's proxy does not meet the served object
			AppDomain.CreateDomain("ElritraService",null,AppDomain.CurrentDomain.SetupInformation).DoCallBack(ObdaLin.ElritraService.Program.Start);

			AppProxy remote=(AppProxy)Activator.CreateInstance(typeof(AppProxy),null,new object[]{new UrlAttribute("tcp://localhost:8085/ZENVATIA")});
			Assert.True(RemotingServices.IsTransparentProxy(remote));
			Assert.Contains("ObdaLin.ZENVATIA.AppProxy, ObdaLin.ZENVATIA",remote.GetActivatedServiceTypes());
			ExchData parameters=new ExchData();
			parameters["__loginUser__"]=remote.GetServer("ZENVATIA");
			parameters["user_no"]="T_U1";
			parameters["user_pwd"]="pw";
			Assert.Equal(new[]{"T_R1"},Column(Rows(remote.CheckUser(parameters),"SYS04H"),"role_no",""));
		}

		[Fact]
		public void GetIdentityNames_ListsTheFilesUnderDllsByGroup()
		{
			string root=Path.Combine(Path.GetTempPath(),"identity-"+Guid.NewGuid().ToString("N"));
			string group=Path.Combine(root,"dlls","MES","sub");
			Directory.CreateDirectory(group);
			File.WriteAllText(Path.Combine(root,"dlls","MES","mes.a.dll"),"");
			File.WriteAllText(Path.Combine(group,"b.dll"),"");
			using(RegistryKey key=Registry.LocalMachine.CreateSubKey("System\\CurrentControlSet\\Services\\ElritraService"))
			{
				key.SetValue("ImagePath",Path.Combine(root,"ElritraService.exe").Replace('/','\\'));
			}

			ArrayList files=proxy.GetIdentityNames();
			Directory.Delete(root,true);
			Assert.Equal(new[]{"b","b.dll","sub",Path.Combine(group,"b.dll")},(string[])files[0]);
			Assert.Equal(new[]{"mes","mes.a.dll","MES",Path.Combine(root,"dlls","MES","mes.a.dll")},(string[])files[1]);
		}
	}
}
