namespace RalneVo.WscSettings.v2
{
	/// <summary>
	/// Holds properties for one Tool
	/// </summary>
	public class Tool
	{
		public bool ask4args = false;
		public int level = 0;
		public string command = "";
		public string text = "";
		public int idInLangFile = -1;
		public string args = "";
		public string key = "";
		public string iconName = "";
		public string toolTipText = "";
		public Tool() { }
		/// <summary>
		/// copy constructor 
		/// </summary>
		public Tool(Tool t) 
		{
			// A field added to the class but not copied here keeps its default in copies.
			this.command = t.command;
			this.text = t.text;
			this.idInLangFile = t.idInLangFile;
			this.args = t.args; 
			this.ask4args = t.ask4args; 
			this.level = t.level;
			this.key = t.key;
			this.iconName = t.iconName;
			this.toolTipText = t.toolTipText;
		}
		/// <summary>
		/// returns the toolname
		/// </summary>
		public override string ToString()
		{
			// List controls show this value as the item's name.
			return this.text;
		}
	}
}
