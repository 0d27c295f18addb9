using System;
using System.Collections.Specialized;
using System.Collections.Generic;

namespace ISOCNC.Param
{
	/// <summary>
	/// This class defines a dictionary of SubGroups having the ID as Key. The match is done
	/// with 'Key's EXACT letter-by-letter match'.
	/// So, for instance "A" is different from "Abstract" which is different from "A ".
	/// A SubGroup whose ID is already present is not added again.
	/// </summary>
	public class SubGroupsList
	{
		private ListDictionary m_dicList;

		public SubGroup this[ string Key]
		{
			// An ID that is not present returns null instead of throwing.
			get {return (SubGroup) m_dicList[ Key]; }
		}

		public ushort Count
		{
			// The count is narrowed to ushort, so more than 65535 entries would wrap.
			get {return (ushort) m_dicList.Count;}
		}


		/// <summary>
		/// Constructor method. It instanciates a new list with predefined case sensitive comparison method
		/// </summary>
		public SubGroupsList()
		{
			m_dicList = new ListDictionary();
		}

		/// <summary>
        /// add subgroup to list
		/// </summary>
		/// <param name="subParamList"></param>
		public void Add( SubGroup subParamList)
		{
			// If the ID is a duplicate, the call is silently ignored and the first subgroup added
			// under that ID is kept. A null ID makes Contains throw.
			if( !m_dicList.Contains( subParamList.ID))
			{
				m_dicList.Add( subParamList.ID, subParamList);
			}
		}

		/// <summary>
		/// Returns an enumerator 
		/// </summary>
		/// <returns></returns>
		public IEnumerator<SubGroup> GetEnumerator()
		{
			// Tutto ciò per renderlo templizzato (così posso usare foreach su un istanza della mia classe!)
			List<SubGroup> listOfParam = new List<SubGroup>();
		
			foreach( System.Collections.DictionaryEntry entry in m_dicList)
			{
				listOfParam.Add( (SubGroup) entry.Value);
			}

			return listOfParam.GetEnumerator();
		}

		# region Overrides of Object
		/// <summary>
		/// Gets a string representation of this object: Instances, 'instance' or 'instances'
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Restituisce la stringa "Parameter, parameters" (singolare o plurale in funzione del valore di "n")
			string howMany = Count.ToString() + DB.BLANK_STRING + (Count == 1 ? DB.INSTANCE : DB.INSTANCES);
			return DB.PARAM_RES_STR244 + DB.BLANK_STRING + howMany;
		}
		#endregion Overrides of Object
	}
}
