#region File organizer

#endregion

using System;
using System.Collections.Generic;

using System.Xml;
using RalneVo.Base.XML;

namespace RalneVo.Base.Compiler
{
	/// <summary>
	/// A class that contains the structure for a GPL macro
	/// </summary>
	public sealed class GPLMacroInfo : ICompilable
	{
		/// The name of the macro
		private string name;

		/// <summary>
		/// Thd name r/o access of the macro
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// The tope code
		private ushort opCode;

		/// <summary>
		/// The opCode r/o access of the macro
		/// </summary>
		public ushort OpCode
		{
			get
			{
				return opCode;
			}
		}

		/// <summary>
		/// Wether it can be asyncronously called
		/// </summary>
		private bool asincOK;

		/// <summary>
		/// AsincOK r/o property
		/// </summary>
		public bool AsincOK
		{
			get
			{
				return asincOK;
			}
		}

		/// <summary>
		/// The firmware version
		/// </summary>
		private string firmareVersion;

		/// <summary>
		/// The description of the macro
		/// </summary>
		private string description;

		/// <summary>
		/// Description r/o access of the macro
		/// </summary>
		public string Description
		{
			get
			{
				return description;
			}
		}

		/// <summary>
		/// If it is obsolete
		/// </summary>
		private bool obsolete;

		/// <summary>
		/// Obsolete r/o property
		/// </summary>
		public bool Obsolete
		{
			get
			{
				return obsolete;
			}
		}

		/// <summary>
		/// The list of parameters of the macros
		/// </summary>
		private List<Parameter> parametersList;

		/// <summary>
		/// The R/O list of parameters of the macro
		/// </summary>
		public List<Parameter> Parameters
		{
			get
			{
				return parametersList;
			}
		}

		/// <summary>
		/// Each of these attributes must be present; a missing one makes GetNamedItem return null,
		/// and reading Value throws. opCode is parsed as hex, so "1A" gives 26. asincOK and
		/// obsolete must be "true" or "false", in any letter case.
		/// </summary>
		internal GPLMacroInfo(XmlNode instructionNode, ValidatedXMLDocument xlistGPLInstructionsDoc)
		{
			name = instructionNode.Attributes.GetNamedItem("name").Value;
			string opCodeStr = instructionNode.Attributes.GetNamedItem("opCode").Value;
			opCode = Convert.ToUInt16(opCodeStr, 16);
			asincOK = Convert.ToBoolean(instructionNode.Attributes.GetNamedItem("asincOK").Value);
			firmareVersion = instructionNode.Attributes.GetNamedItem("firmware").Value;
			obsolete = Convert.ToBoolean(instructionNode.Attributes.GetNamedItem("obsolete").Value);

			// The description node is optional; without it the description stays null.
			XmlNode descriptionNode = xlistGPLInstructionsDoc.SelectChildNode("description", instructionNode);
			if(descriptionNode!=null)
			{
				description = descriptionNode.InnerText;
			}

			// The parameter list always exists and is empty when there is no parameterList node.
			parametersList = new List<Parameter>();
			XmlNode parameterListNode = xlistGPLInstructionsDoc.SelectChildNode("parameterList", instructionNode);
			if(parameterListNode!=null)
			{
				foreach(XmlNode parameterNode in xlistGPLInstructionsDoc.GetChildNodesList("parameter", parameterListNode))
				{
					parametersList.Add(new GPLMacroInfo.Parameter(parameterNode, xlistGPLInstructionsDoc));
				}
			}
		}

		/// <summary>
		/// This constructor leaves description, firmware and the parameter list null, and both
		/// flags false.
		/// </summary>
		internal GPLMacroInfo(string name, ushort opCode)
		{
			this.name = name;
			this.opCode = opCode;
		}

		/// <summary>
		/// A parameter of the macro
		/// </summary>
		public class Parameter
		{
			private ArgumentCompileType type;
			public ArgumentCompileType Type
			{
				get
				{
					return type;
				}
			}

			private string name;
			public string Name
			{
				get
				{
					return name;
				}
			}

			private string description;
			public string Description
			{
				get
				{
					return description;
				}
			}

			private bool optional;
			public bool Optional
			{
				get
				{
					return optional;
				}
			}

			internal Parameter(XmlNode parameterNode, ValidatedXMLDocument xlistGPLInstructionsDoc)
			{
				// The type attribute must match an ArgumentCompileType name exactly, including
				// case, or Enum.Parse throws ArgumentException.
				type = (ArgumentCompileType)Enum.Parse(typeof(ArgumentCompileType), parameterNode.Attributes.GetNamedItem("type").Value);
				optional = Convert.ToBoolean(parameterNode.Attributes.GetNamedItem("optional").Value);
				
				XmlNode nameNode = xlistGPLInstructionsDoc.SelectChildNode("name", parameterNode);
				if(nameNode!=null)
				{
					name = nameNode.InnerText;
				}

				XmlNode descriptionNode = xlistGPLInstructionsDoc.SelectChildNode("description", parameterNode);
				if(descriptionNode!=null)
				{
					description = descriptionNode.InnerText;
				}
			}

			/// <summary>
			/// Returns a useful informative string
			/// </summary>
			/// <returns>A useful informative string</returns>
			public override string ToString()
			{
				// A missing name node or description node is treated as an empty value.
				string optionalString = (!string.IsNullOrEmpty(name)?"\""+name+"\"":"<unspecified>");
				string descriptionString = (!string.IsNullOrEmpty(description)?" ("+description+")":"");
				string typeDescString = " type = "+type.ToString();
				return "name = "+optionalString+descriptionString+typeDescString+(optional?" OPTIONAL":"");
			}
		}

		/// <summary>
		/// The gplcodestring
		/// </summary>
		/// <returns></returns>
		public string GetGPLCodeString()
		{
			return name;
		}

		/// <summary>
		/// The hex view
		/// </summary>
		/// <returns>The hex view</returns>
		public string GetHexCompiledString()
		{
			// The hex view is only the opcode, with no type byte in front, unlike the numeric
			// tokens.
			return RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString((ushort)opCode);
		}

		/// <summary>
		/// The compiled byte form
		/// </summary>
		/// <returns></returns>
		public unsafe byte[] GetCompiledByteStream()
		{
			byte[] rv = new byte[GetCompiledByteStreamSize()];
			ushort opCodeCopy = opCode;
			byte* _opCode = (byte*)&opCodeCopy;
			// The two opcode bytes are written in machine memory order, so 0x0102 gives 02 01 on
			// little-endian machines.
			for(ushort i=0; i<sizeof(ushort); ++i, ++_opCode)
			{
				rv[i] = *_opCode;
			}
			return rv;
		}

		/// <summary>
		/// The size of the compiled form
		/// </summary>
		/// <returns></returns>
		public ushort GetCompiledByteStreamSize()
		{
			return 2;
		}

		/// <summary>
		/// A useful informative string
		/// </summary>
		/// <returns>A useful informative string</returns>
		public override string ToString()
		{
			string nameString = "["+name+"]";
			// A null description is treated as empty. A firmware value of "All" is left out of the
			// text.
			string descString = (!string.IsNullOrEmpty(description)?" ("+description+")":"");
			string opCodeString = ": opCode = 0x"+opCode.ToString("X")+" ";
			string asincString = (!asincOK?" <asincOK = false> ":"");
			string firmwareString = (firmareVersion!="All"?" <firmware = "+firmareVersion+"> ":"");
			string obsoleteString = (obsolete?" OBSOLETE":"");
			return nameString+descString+opCodeString+asincString+firmwareString+obsoleteString;
		}
	}
}
