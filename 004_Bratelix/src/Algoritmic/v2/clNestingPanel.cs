/*
 * Holds the data of one stock panel for nesting: codes, description, dimensions, quantity, price,
 * supplier, machining offsets, and ten spare double and ten spare string slots. panelFullId builds
 * a display label from the codes, description and dimensions. clone copies the public fields into
 * a new instance. The private constructor and GetObjectData read and write the same fields under
 * matching keys. PanelOrder, in the same file, orders panels by surface area, smallest first, when
 * handed to a sort that takes an IComparer.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Collections;

namespace Bratelix.Algoritmic.v2
{
	[ Serializable() ]
	public class clNestingPanel 
	{
		/// <summary>
		/// Tree node tied to this panel. GetObjectData does not write it, the private constructor
		/// does not read it, and clone does not copy it, so a copy starts with null here.
		/// </summary>
		private TreeNode _noderef;
		public TreeNode getNoderef()
		{
			return _noderef;
		}
		public void setNoderef(TreeNode value)
		{
			_noderef = value;
		}
		
		public string name;
		public string type;
		public string descryption;
		public string GroupName;
		public double price = 0.0;
		public double sWeight = 0.0;
		public string codePanel;
		public string codeScrap;
		public double length;
		public double width;
		public double thickness;
		public int quantity; 
		public int granedirection;
		public string supplier;
		public double rawOnTheBorder;
		public double toolPathDistance;
		public double FreeDoub_1 = 0.0;
		public double FreeDoub_2 = 0.0;
		public double FreeDoub_3 = 0.0;
		public double FreeDoub_4 = 0.0;
		public double FreeDoub_5 = 0.0;
		public double FreeDoub_6 = 0.0;
		public double FreeDoub_7 = 0.0;
		public double FreeDoub_8 = 0.0;
		public double FreeDoub_9 = 0.0;
		public double FreeDoub_10 = 0.0;
		public string FreeStr_1;
		public string FreeStr_2;
		public string FreeStr_3;
		public string FreeStr_4;
		public string FreeStr_5;
		public string FreeStr_6;
		public string FreeStr_7;
		public string FreeStr_8;
		public string FreeStr_9;
		public string FreeStr_10;

		/// <summary>
		/// Builds the label from codePanel, then codeScrap when it is not the empty string, then
		/// the description and length x width x thickness, with the pieces joined by " - ".
		/// Example: codePanel "P1", codeScrap "", descryption "Oak" and sizes 2800, 2070, 18 give
		/// "P1 - Oak 2800x2070x18". Numbers use the current culture's default double formatting, so
		/// 18.5 may print as 18,5.
		/// </summary>
		public string panelFullId()
		{
			string id = codePanel+" - ";
			if(codeScrap != "")
			{
				id+=codeScrap+" - ";
			}
			id+= descryption + " " + length.ToString().Trim()+"x"+width.ToString().Trim()+"x"+thickness.ToString().Trim();
			return id;
		}

		public clNestingPanel()
		{
		}
	  
		/// <summary>
		/// Restores every field except the tree node from the keys GetObjectData writes. The two
		/// key lists must match one to one, since a SerializationInfo getter throws when its key is
		/// absent.
		/// </summary>
		private clNestingPanel(SerializationInfo si, StreamingContext sc)
		{
			name = si.GetString("name");
			type = si.GetString("type");
			descryption = si.GetString("descryption");
			GroupName = si.GetString("GroupName");
			price = si.GetDouble("price");
			sWeight = si.GetDouble("sWeight");
			codePanel = si.GetString("codePanel");
			codeScrap = si.GetString("codeScrap");
			length = si.GetDouble("length");
			width = si.GetDouble("width");
			thickness = si.GetDouble("thickness");
			quantity = si.GetInt32("quantity");
			granedirection = si.GetInt32("granedirection");
			supplier = si.GetString("supplier");
			rawOnTheBorder = si.GetDouble("rawOnTheBorder");
			toolPathDistance = si.GetDouble("toolPathDistance");
			FreeDoub_1 = si.GetDouble("FreeDoub_1");
			FreeDoub_2 = si.GetDouble("FreeDoub_2");
			FreeDoub_3 = si.GetDouble("FreeDoub_3");
			FreeDoub_4 = si.GetDouble("FreeDoub_4");
			FreeDoub_5 = si.GetDouble("FreeDoub_5");
			FreeDoub_6 = si.GetDouble("FreeDoub_6");
			FreeDoub_7 = si.GetDouble("FreeDoub_7");
			FreeDoub_8 = si.GetDouble("FreeDoub_8");
			FreeDoub_9 = si.GetDouble("FreeDoub_9");
			FreeDoub_10 = si.GetDouble("FreeDoub_10");
			FreeStr_1 = si.GetString("FreeStr_1");
			FreeStr_2 = si.GetString("FreeStr_2");
			FreeStr_3 = si.GetString("FreeStr_3");
			FreeStr_4 = si.GetString("FreeStr_4");
			FreeStr_5 = si.GetString("FreeStr_5");
			FreeStr_6 = si.GetString("FreeStr_6");
			FreeStr_7 = si.GetString("FreeStr_7");
			FreeStr_8 = si.GetString("FreeStr_8");
			FreeStr_9 = si.GetString("FreeStr_9");
			FreeStr_10 = si.GetString("FreeStr_10");
		}
		
		//Create a copy of this obj
		public clNestingPanel clone()
		{
			// Starts from the public constructor, then copies each field except the tree node,
			// which stays null in the copy.
			clNestingPanel copy = new clNestingPanel();
			copy.name = name;
			copy.type = type;
			copy.descryption = descryption;
			copy.GroupName = GroupName;
			copy.price = price;
			copy.sWeight = sWeight;
			copy.codePanel = codePanel;
			copy.codeScrap = codeScrap;
			copy.length = length;
			copy.width = width;
			copy.thickness = thickness;
			copy.quantity = quantity; 
			copy.granedirection = granedirection;
			copy.supplier = supplier;
			copy.rawOnTheBorder = rawOnTheBorder;
			copy.toolPathDistance = toolPathDistance;
			copy.FreeDoub_1 = FreeDoub_1;
			copy.FreeDoub_2 = FreeDoub_2;
			copy.FreeDoub_3 = FreeDoub_3;
			copy.FreeDoub_4 = FreeDoub_4;
			copy.FreeDoub_5 = FreeDoub_5;
			copy.FreeDoub_6 = FreeDoub_6;
			copy.FreeDoub_7 = FreeDoub_7;
			copy.FreeDoub_8 = FreeDoub_8;
			copy.FreeDoub_9 = FreeDoub_9;
			copy.FreeDoub_10 = FreeDoub_10;
			copy.FreeStr_1 = FreeStr_1;
			copy.FreeStr_2 = FreeStr_2;
			copy.FreeStr_3 = FreeStr_3;
			copy.FreeStr_4 = FreeStr_4;
			copy.FreeStr_5 = FreeStr_5;
			copy.FreeStr_6 = FreeStr_6;
			copy.FreeStr_7 = FreeStr_7;
			copy.FreeStr_8 = FreeStr_8;
			copy.FreeStr_9 = FreeStr_9;
			copy.FreeStr_10 = FreeStr_10;
			
			return copy;
		}
		
		/// <summary>
		/// Writes each field except the tree node, using the field name as its key. A new field
		/// must be added here, in the private constructor and in clone to survive both paths.
		/// </summary>
		private void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("name",name);
			info.AddValue("type",type);
			info.AddValue("descryption",descryption);
			info.AddValue("GroupName",GroupName);
			info.AddValue("price",price);
			info.AddValue("sWeight",sWeight);
			info.AddValue("codePanel",codePanel);
			info.AddValue("codeScrap",codeScrap);
			info.AddValue("length",length);
			info.AddValue("width",width);
			info.AddValue("thickness",thickness);
			info.AddValue("quantity",quantity);
			info.AddValue("granedirection",granedirection);
			info.AddValue("supplier",supplier);
			info.AddValue("rawOnTheBorder",rawOnTheBorder);
			info.AddValue("toolPathDistance",toolPathDistance);
			info.AddValue("FreeDoub_1",FreeDoub_1);
			info.AddValue("FreeDoub_2",FreeDoub_2);
			info.AddValue("FreeDoub_3",FreeDoub_3);
			info.AddValue("FreeDoub_4",FreeDoub_4);
			info.AddValue("FreeDoub_5",FreeDoub_5);
			info.AddValue("FreeDoub_6",FreeDoub_6);
			info.AddValue("FreeDoub_7",FreeDoub_7);
			info.AddValue("FreeDoub_8",FreeDoub_8);
			info.AddValue("FreeDoub_9",FreeDoub_9);
			info.AddValue("FreeDoub_10",FreeDoub_10);
			info.AddValue("FreeStr_1",FreeStr_1);
			info.AddValue("FreeStr_2",FreeStr_2);
			info.AddValue("FreeStr_3",FreeStr_3);
			info.AddValue("FreeStr_4",FreeStr_4);
			info.AddValue("FreeStr_5",FreeStr_5);
			info.AddValue("FreeStr_6",FreeStr_6);
			info.AddValue("FreeStr_7",FreeStr_7);
			info.AddValue("FreeStr_8",FreeStr_8);
			info.AddValue("FreeStr_9",FreeStr_9);
			info.AddValue("FreeStr_10",FreeStr_10);
		}
	}
	/// <summary>
	/// Compares two panels by length times width, so a sort puts smaller areas first. Both
	/// arguments are cast to clNestingPanel, so any other object throws InvalidCastException.
	/// </summary>
	public class PanelOrder : IComparer
	{
		int IComparer.Compare( Object x, Object y )
		{
			clNestingPanel p1 = (clNestingPanel) x;
			clNestingPanel p2 = (clNestingPanel) y;
			// Example: 100x50 gives 5000 and 80x70 gives 5600, so Compare returns -1 and the first
			// panel sorts earlier. Equal areas return 0 whatever the shape.
			double area1 = p1.length*p1.width;
			double area2 = p2.length*p2.width;
			if (area1 > area2) 
			{ return  1; } 
			else if (area1 < area2) 
			{ return -1; }
			else 
			{ return 0; }
		}
	}
}
