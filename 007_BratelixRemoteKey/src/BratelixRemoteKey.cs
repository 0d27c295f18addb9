using System;

namespace Bratelix.RemoteKey
{

	public class BratelixRemoteKey : MarshalByRefObject
	{
		public BratelixRemoteKey()
		{
		}


		/// <summary>
		/// Von Client gestarted:
		/// wird gestarted und der Request-String an den Cache uebergeben.
		/// Taskmanager ist hier schonmal als running-Prozess bekannt
		/// </summary>
		public string  RequestStartup(string message)
		{
			// 'message' enthaelt bereits die vom Client ermittelten PC-Informationen 
			// und kann damit schon mal in die diversen Caches in der WistaBratelixRemoteKey.C# geschrieben werden
			string sReturn = Cache.GetInstance().RequestConnection(message);
			return sReturn;
		}

		public string GetId()
		{
			return Cache.GetInstance().sId;
		}

		public string GetPassword()
		{
			return Cache.GetInstance().sPassword;
		}	

		public string GetCustomer()
		{
			return Cache.GetInstance().sCustomer;
		}	

		public void SetClientAlive(string text)
		{
			Cache.GetInstance().SetClientAlive(text);
		} 

		public void SetCustomer(string text)
		{
			Cache.GetInstance().SetCustomer = text;
		}

		public void SetPassword(string text)
		{
			Cache.GetInstance().SetPassword = text;
		}

		public void SetId(string text)
		{
			Cache.GetInstance().SetId = text;
		}



		public string GetMachine()
		{
			return Cache.GetInstance().sMachine;
		}

		public void SetMachine(string text)
		{
			Cache.GetInstance().SetMachine = text;
		}

		public string GetMachineOnServer()
		{
			return Cache.GetInstance().sMachineOnServer;
		}

		public void SetMachineOnServer(string text)
		{
			Cache.GetInstance().sMachineOnServer = text;
		}

		public bool[] GetOptions()
		{
			return Cache.GetInstance().sOptions;
		}

		public void SetOptions(bool[] arr)
		{
			Cache.GetInstance().SetOptions = arr;
		}


		public int GetMachinesOnNet()
		{
			return Cache.GetInstance().iMachinesOnNet;
		}

		public void SetMachinesOnNet(int value)
		{
			Cache.GetInstance().SetMachinesOnNet = value;
		}



		public int GetPcOfficesOnNet()
		{
			return Cache.GetInstance().iPcOfficesOnNet;
		}

		public int GetAccCounter1()
		{
			return Cache.GetInstance().iAccessCounter1;
		}

		public int GetAccCounter2()
		{
			return Cache.GetInstance().iAccessCounter2;
		}

		public int GetAccCounter3()
		{
			return Cache.GetInstance().iAccessCounter3;
		}

		public void SetPcOfficesOnNet(int value)
		{
			Cache.GetInstance().SetPcOfficesOnNet = value;
		}

		public void SetAccCounter1(int value)
		{
			Cache.GetInstance().SetAccCounter1 = value;
		}

		public void SetAccCounter2(int value)
		{
			Cache.GetInstance().SetAccCounter2 = value;
		}

		public void SetAccCounter3(int value)
		{
			Cache.GetInstance().SetAccCounter3 = value;
		}

		public bool ConnectionAlive()
		{
			bool b = Cache.GetInstance().bConnectionOn;
			return b;
		}


	}	// class
}	// namespace
