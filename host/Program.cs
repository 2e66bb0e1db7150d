// Stand-in for the Windows service (ElritraService) that hosts the library in production:
// it serves AppProxy over TCP remoting as the service does, and nothing more.
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Threading;
using Microsoft.Win32;

namespace ObdaLin.ElritraService
{
	public static class Program
	{
		public static void Main()
		{
			Start();
			foreach(IChannel channel in ChannelServices.RegisteredChannels)
			{
				IChannelReceiver receiver=channel as IChannelReceiver;
				if(receiver!=null)
					Console.WriteLine("AppProxy served at "+string.Join(" ",receiver.GetUrlsForUri(RemotingConfiguration.ApplicationName)));
			}
			Thread.Sleep(Timeout.Infinite);
		}

		/// <summary>
		/// 按配置文件注册远程类型与通道,并如安装服务时一样记下本程序的路径(ImagePath)
		/// </summary>
		public static void Start()
		{
			RemotingConfiguration.Configure(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile,false);
			using(RegistryKey key=Registry.LocalMachine.CreateSubKey("System\\CurrentControlSet\\Services\\ElritraService"))
			{
				key.SetValue("ImagePath",typeof(Program).Assembly.Location.Replace('/','\\'));
			}
		}
	}
}
