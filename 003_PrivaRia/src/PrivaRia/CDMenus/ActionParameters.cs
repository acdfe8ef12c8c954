/*
 * Holds a fixed set of string slots for a menu item action, with slot 0 set to "None" by default,
 * plus a name. Clone and CopyParameters copy slot by slot over the first Count entries. The
 * serialization pair writes and reads only the array, under the key "Parameters".
 */
using System;
using System.Runtime.Serialization;

namespace PrivaRia.CDMenus
{
	[Serializable]
	public sealed class ActionParameters {

		public int Count=5; //Number of parameters that can be stored
		private string fName;
		public String[] Parameters;
		public ActionParameters() {
			Parameters = new String[Count];
			Parameters[0] = "None"; //first parameter is always the menu item action selector
		}
        public ActionParameters(SerializationInfo info, StreamingContext ctxt)
            : this()
        {
			// The array built by this() is replaced whole, so its length follows the stored data
			// rather than Count.
			Parameters = (string[])info.GetValue("Parameters", typeof(string[]));
		}

		public ActionParameters Clone() {
			// The clone gets its own new array, so later slot changes on either object do not
			// affect the other.
			ActionParameters retVal = new ActionParameters();
			for(int c=0;c < Count; c++) {
				retVal[c]=Parameters[c];
			}
			return retVal;
		}

		public string this[int index] {
			get {
				return Parameters[index];
			}
			set {
				Parameters[index] = value;
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
			info.AddValue("Parameters", Parameters);
		}

		public string Name {
			get {
				return fName;
			}
			set {
				fName = value;
			}
		}

		public void CopyParameters(ActionParameters actParam) {
			// Copies every slot into actParam.
			for (int x=0;x < Count;x++) {
				actParam[x] = this[x];
			}
		}
	}
}
