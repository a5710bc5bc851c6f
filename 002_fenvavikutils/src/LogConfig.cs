/*
 * Holds the debug level names a Logger turns on, loaded by XML serialization from a file in which
 * each level is an Activate element inside DebugLevels.
 */
using System;
using System.Collections;

namespace fenvavik.utils {
	[Serializable]
	public class LogConfig  {
		private System.Collections.ArrayList levels;
		
		public LogConfig() {
			levels = new ArrayList();
		}
		
		[System.Xml.Serialization.XmlArrayAttribute("DebugLevels")]
		[System.Xml.Serialization.XmlArrayItemAttribute("Activate", typeof(string))]
		public ArrayList DebugLevels {
			// Copies the items into the existing list instead of keeping the list that was passed
			// in.
			set {
				levels.Clear();
				foreach (Object o in value) {
					levels.Add(o);
				}
			}
			get {
				return levels;
			}
		}
		
		public void LoadConfig(string file) {
			// Any failure, such as a missing file or bad XML, is swallowed and leaves the current
			// levels unchanged, which for a new instance means none.
			try {
				System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(LogConfig));
				LogConfig conf;
				using(System.Xml.XmlTextReader reader	= new System.Xml.XmlTextReader(file)) {
					// A null resolver stops the reader from fetching external resources that the
					// document references.
					reader.XmlResolver = null;
					
					conf = (LogConfig)s.Deserialize(reader);
				}
				
				Copy(conf);
			}
			catch {
			}
		}
		
		private void Copy(LogConfig c) {
			DebugLevels = c.DebugLevels;
		}
	}
}
