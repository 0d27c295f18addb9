using System;

namespace Bratelix.RemoteKey
{
	public class Cache
	{
		private static Cache myInstance;
		public static IObserver Observer;

		// Cache-Data ************
		public bool bConnectionOn;

		public string sId			= "";
		public string sPassword		= "";
		public string sCustomer		= "";
		public string sMachine		= "";
		public string sMachineOnServer = "";
		public bool[] sOptions;

		public int iMachinesOnNet = 0;
		public int iPcOfficesOnNet =0 ;

		public int iAccessCounter1 = 0;
		public int iAccessCounter2 = 0;
		public int iAccessCounter3 = 0;

		private Cache()
		{
		}

		public static void Attach(IObserver observer)
		{
			Observer = observer;
		}

		public static Cache GetInstance()
		{
			if (myInstance == null)
			{
				myInstance = new Cache();
			}
			return myInstance;
		}

		/// <summary>
		/// sendet Request-String und warte auf Rueckantwort-String
		/// </summary>
		public string RequestConnection(string value)
		{
			string response = Observer.RequestConnection(value);
			return response;
		}




		// get / set auf die Cache-Values ****************9
		public string SetId
		{
			set
			{
				Observer.SetId(value);
				sId = value;
			}
		}
		public string SetCustomer
		{
			set
			{
				Observer.SetCustomer(value);
				sCustomer = value;
				bConnectionOn = true;
			}
		}
		public string SetPassword
		{
			set
			{
				Observer.SetPassword(value);
				sPassword = value;
			}
		}

		public void SetClientAlive(string Machine)
		{
			Observer.SetClientAlive(Machine);
		}


		public string SetMachine
		{
			set
			{
				Observer.SetMachine(value);
				sMachine = value;
			}
		}

		public string SetMachineOnServer
		{
			set
			{
				sMachineOnServer = value;
			}
		}


		public bool[] SetOptions
		{
			set
			{
				Observer.SetOptions(value);
				sOptions = value;
			}
		}

		public int SetMachinesOnNet
		{
			set
			{
				Observer.SetMachinesOnNet(value);
				iMachinesOnNet = value;
			}
		}

		public int SetPcOfficesOnNet
		{
			set
			{
				Observer.SetPcOfficesOnNet(value);
				iPcOfficesOnNet = value;
			}
		}

		public int SetAccCounter1
		{
			set
			{
				Observer.SetAccCounter1(value);
				iAccessCounter1 = value;
			}
		}

		public int SetAccCounter2
		{
			set
			{
				Observer.SetAccCounter2(value);
				iAccessCounter2 = value;
			}
		}

		public int SetAccCounter3
		{
			set
			{
				Observer.SetAccCounter3(value);
				iAccessCounter3 = value;
			}
		}
	}	// class

}	// namespace
