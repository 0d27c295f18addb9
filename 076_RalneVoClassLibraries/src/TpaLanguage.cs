using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinToolbars;

namespace RalneVo.ClassLibraries
{
	/// <summary>
	/// The messages of one language, read from a language file (.xmlng):
	/// &lt;tpalanguage&gt;&lt;language longName="English" ISOName="ENG" code="0x09"&gt;
	/// &lt;message MsgID="12"&gt;text&lt;/message&gt;...&lt;/language&gt;...&lt;/tpalanguage&gt;.
	/// The language used is the one whose code is the primary language of the current UI
	/// culture, else the first one in the file. A text "!NNNdefault" (form and toolbar texts,
	/// GetMessage(string)) stands for message NNN, with the text to use when it is missing.
	/// </summary>
	public class TpaLanguage
	{
		private const string LANGUAGE = "language";
		private const string LANGUAGE_CODE = "code";
		private const string MESSAGE = "message";
		private const string MESSAGE_ID = "MsgID";
		private const string FILE_EXTENSION = ".xmlng";
		// GetMessage(int) answers this plus the id when the message is missing; callers compare
		// against it to fall back to their own text.
		private const string MESSAGE_NOT_FOUND = "<MessageID=";
		private const char MESSAGE_KEY = '!';

		private XmlDocument _document;
		private XmlElement _language;
		private Dictionary<int, XmlElement> _messages = new Dictionary<int, XmlElement>();
		private string _writeFile;

		public TpaLanguage()
		{
		}

		#region Open / Close
		/// <summary>
		/// Loads the messages of the file. A bare name (no folder, no such file) names a file of
		/// the language folder: "LormeBex32ToLanleRio" is GetDirLanguage()\LormeBex32ToLanleRio.xmlng.
		/// A missing file throws FileNotFoundException, a malformed one XmlException.
		/// </summary>
		public void OpenRead(string fileName)
		{
			string path = LanguageFilePath(fileName);
			XmlDocument document = new XmlDocument();
			using (FileStream stream = File.OpenRead(path))
				document.Load(stream);

			_document = document;
			_language = SelectLanguage(document);
			_messages = new Dictionary<int, XmlElement>();
			foreach (XmlElement node in _language.SelectNodes(MESSAGE))
			{
				XmlAttribute id = node.Attributes[MESSAGE_ID];
				if (id != null)
					_messages[int.Parse(id.Value, CultureInfo.InvariantCulture)] = node;
			}
		}

		/// <summary>
		/// Loads the file as OpenRead does; SetMessage then changes it and Close writes it back.
		/// </summary>
		public void OpenWrite(string fileName)
		{
			OpenRead(fileName);
			_writeFile = LanguageFilePath(fileName);
		}

		/// <summary>
		/// Writes the file opened by OpenWrite; the messages stay readable afterwards.
		/// </summary>
		public void Close()
		{
			if (_writeFile == null)
				return;
			using (FileStream stream = File.Create(_writeFile))
				_document.Save(stream);
			_writeFile = null;
		}
		#endregion

		#region Messages
		public string GetMessage(int messageId)
		{
			XmlElement message;
			if (_messages.TryGetValue(messageId, out message))
				return message.InnerText;
			return MESSAGE_NOT_FOUND + messageId.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// "!528Hide Button" gives message 528, or "Hide Button" when the file lacks it ("!36"
		/// alone gives what GetMessage(36) gives). Any other text comes back as it is.
		/// </summary>
		public string GetMessage(string text)
		{
			if (text == null || text.Length < 2 || text[0] != MESSAGE_KEY || !char.IsDigit(text[1]))
				return text;

			int end = 1;
			while (end < text.Length && char.IsDigit(text[end]))
				end++;
			int messageId = int.Parse(text.Substring(1, end - 1), CultureInfo.InvariantCulture);

			if (_messages.ContainsKey(messageId) || end == text.Length)
				return GetMessage(messageId);
			return text.Substring(end);
		}

		/// <summary>
		/// Sets the text of a message of the current language, adding it when it is missing.
		/// </summary>
		public void SetMessage(int messageId, string text)
		{
			XmlElement message;
			if (!_messages.TryGetValue(messageId, out message))
			{
				message = _document.CreateElement(MESSAGE);
				message.SetAttribute(MESSAGE_ID, messageId.ToString(CultureInfo.InvariantCulture));
				_language.AppendChild(message);
				_messages[messageId] = message;
			}
			message.InnerText = text;
		}

		/// <summary>
		/// Replaces every "!NNN" text of the control and of all the controls it holds.
		/// </summary>
		public void ApplyMessagesToForm(Control control)
		{
			if (control.Text.Length > 0 && control.Text[0] == MESSAGE_KEY)
				control.Text = GetMessage(control.Text);
			foreach (Control child in control.Controls)
				ApplyMessagesToForm(child);
		}

		/// <summary>
		/// Replaces every "!NNN" caption of the toolbar manager's tools.
		/// </summary>
		public void ApplyMessagesToUltraToolbar(UltraToolbarsManager toolbarsManager)
		{
			foreach (ToolBase tool in toolbarsManager.Tools)
			{
				string caption = tool.SharedProps.Caption;
				if (caption != null && caption.Length > 0 && caption[0] == MESSAGE_KEY)
					tool.SharedProps.Caption = GetMessage(caption);
			}
		}
		#endregion

		private static string LanguageFilePath(string fileName)
		{
			if (File.Exists(fileName) || fileName.IndexOfAny(new char[] { '\\', '/' }) >= 0)
				return fileName;
			if (!fileName.EndsWith(FILE_EXTENSION, StringComparison.OrdinalIgnoreCase))
				fileName += FILE_EXTENSION;
			return RalbeNia.GetDirLanguage() + "\\" + fileName;
		}

		/// <summary>
		/// The language element whose code (hex, "0x09") is the primary language id of the current
		/// UI culture; else the first one; a file without language elements holds its messages
		/// in the root.
		/// </summary>
		private static XmlElement SelectLanguage(XmlDocument document)
		{
			int primaryLanguage = Thread.CurrentThread.CurrentUICulture.LCID & 0x3FF;
			XmlElement first = null;
			foreach (XmlElement language in document.DocumentElement.SelectNodes(LANGUAGE))
			{
				if (first == null)
					first = language;
				string code = language.GetAttribute(LANGUAGE_CODE).Trim();
				if (code.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
					code = code.Substring(2);
				int value;
				if (int.TryParse(code, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) && value == primaryLanguage)
					return language;
			}
			return first != null ? first : document.DocumentElement;
		}
	}
}
