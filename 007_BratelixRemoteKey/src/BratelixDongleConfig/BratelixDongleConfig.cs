using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Bratelix.RemoteKey.BratelixDongleConfig {
	[Serializable]
    public class BratelixDongleConfig {
		public string keyID;
		public string orderID;
		public string customerName;

        [XmlElement(ElementName = "pos", Type = typeof(int))]
        public List<int> pos;



        public static BratelixDongleConfig LoadFile(string fileName) {
			if (!File.Exists(fileName)) return null;

			var serializer = XmlSerializer.FromTypes(new[] { typeof(BratelixDongleConfig) })[0];
			var reader = new StreamReader(fileName, Encoding.UTF8);
			var textReader = new XmlTextReader(reader);
			textReader.XmlResolver = null;
			var bratelixDongle = (BratelixDongleConfig)serializer.Deserialize(textReader);
			textReader.Close();
			return bratelixDongle;
		}
	}
}
