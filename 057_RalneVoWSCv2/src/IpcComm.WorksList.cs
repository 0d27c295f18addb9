using System.Collections.Generic;

namespace RalneVo.WSC.v2
{
	internal partial class IpcComm
	{
		/// <summary>
		/// Answers a works-list request: the prefix, then the work numbers separated by ';'
		/// (for example "GetDisabledWorks=3;7").
		/// </summary>
		private void SendWscInfoWorksList(string Machine, string prefix, List<int> works)
		{
			List<string> numbers = new List<string>();
			if (works != null)
				foreach (int w in works)
					numbers.Add(w.ToString());
			SendListData(Machine, prefix + string.Join(";", numbers.ToArray()), "", "", "");
		}
	}
}
