using System;

namespace Bratelix.RemoteKey
{

	public interface IObserver
	{
		string RequestConnection(string text);

		void SetId(string text);
		void SetPassword(string text);
		void SetCustomer(string text);
		void SetMachine(string text);
		void SetOptions(bool[] arr);
		void SetClientAlive(string text);

		void SetMachinesOnNet(int value);
		void SetPcOfficesOnNet(int value);
		void SetAccCounter1(int value);
		void SetAccCounter2(int value);
		void SetAccCounter3(int value);
	}
}
