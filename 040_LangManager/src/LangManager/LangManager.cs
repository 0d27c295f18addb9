/*
 * Lang holds a language name and a growing list of Message objects read from XML.
 * AddMessagesToLang takes a node, selects its direct child "message" elements and appends one
 * Message per element. Each Message gets its ID from the MsgID attribute and its text from the
 * element's inner text. Repeated calls append, and duplicate IDs are kept as they are.
 */
using System.Collections.Generic;
using System.Xml;

namespace LangManager {
    internal class Lang {
        #region Variabili e costanti
        private const string MESS = "message";
        private const string M_ID = "MsgID";
        private string _longName;
        private List<Message> _listMessages;
        #endregion

        #region Proprietà
        internal string LongName {
            get { return _longName; }
        }

        /// <summary>
        /// Returns the live list, so changes made by callers affect this Lang.
        /// </summary>
        internal List<Message> Messages {
            get { return _listMessages; }
        }
        #endregion
        #region Costruttore
        internal Lang(string Name) {
            this._longName = Name;
            this._listMessages = new List<Message>();
        }
        #endregion

        #region Metodi
        internal void AddMessagesToLang(XmlNode Lang) {
            // A bare element name as the XPath matches only direct children of the given node, not
            // deeper descendants.
            XmlNodeList listmsg = Lang.SelectNodes(MESS);
            foreach (XmlNode msg in listmsg) {
                // Example: <message MsgID="12">Open</message> adds Message(12, "Open"). A
                // non-numeric MsgID makes int.Parse throw, and a missing MsgID attribute gives
                // null before InnerText, which also throws. Messages added before the failure stay
                // in the list.
                int id = int.Parse(msg.Attributes[M_ID].InnerText);
                string text = msg.InnerText;
                this._listMessages.Add(new Message(id, text));
            }
        }
        #endregion
    }

    internal class Message {
        #region Variabili
        private int _id;
        private string _text;
        #endregion
        #region Proprietà
        internal int ID {
            get { return _id; }
        }

        internal string Text {
            get { return _text; }
        }
        #endregion
        #region Costruttore
        internal Message(int Id, string text) {
            _id = Id;
            _text = text;
        }
        #endregion
    }
}
