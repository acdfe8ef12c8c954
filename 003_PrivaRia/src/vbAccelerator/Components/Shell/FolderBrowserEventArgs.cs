/*
 * Carries data for two folder-browser events: a validation failure whose Cancel flag starts true,
 * and a selection change that reads pidl and path from a wrapped SafePidl.
 */
using System;
using System.Windows.Forms;

namespace vbAccelerator.Components.Shell
{
	public class ValidationFailedEventArgs
    {
		private string message = "";
        private bool cancel = true;
		
		internal ValidationFailedEventArgs(string message)
		{
            this.message = message;
        }

		public string Message {
			get { return message; }
		}

		public bool Cancel {
			get { return cancel; }
			set { cancel = value; }
		}
	}

	public class SelectionChangedEventArgs
    {
		private FolderBrowser.SafePidl pidl = null;
		
		internal SelectionChangedEventArgs(FolderBrowser.SafePidl pidl)
		{
            this.pidl = pidl;
        }

        public IntPtr Pidl {
            // A null SafePidl given to the constructor surfaces here as a NullReferenceException.
            get { return pidl.Pidl; }
        }


        public string Path {
            get { return pidl.Path; }
        }
	}
}
