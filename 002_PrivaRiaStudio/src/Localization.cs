using System;
using System.Collections;
using System.IO;
using System.Text;

namespace PrivaRia.Studio
{
	/// <summary>
	/// The studio's captions in the chosen language. A language is a file per two-letter culture
	/// in the Language folder, such as en.txt, holding "English text=translation" lines. A key
	/// the file lacks, or a culture with no file, shows the key itself.
	/// </summary>
	public class Localization
	{
		private Hashtable fTexts = new Hashtable();

		/// <summary>
		/// Raised after ChangeLocale has read a language.
		/// </summary>
		public event SimpleDelegate LocaleChanged;

		public string this[string key]
		{
			get
			{
				string text = (string)fTexts[key];
				return text == null || text == "" ? key : text;
			}
		}

		public static string FileName(string culture)
		{
			return Var.MainForm.Paths.LanguageFolder + "\\" + culture + ".txt";
		}

		/// <summary>
		/// Reads a language file's lines as pairs of key and text, in the file's order.
		/// </summary>
		public static ArrayList ReadPairs(string fileName)
		{
			ArrayList pairs = new ArrayList();
			if (File.Exists(fileName))
			{
				foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
				{
					int equals = line.IndexOf('=');
					if (equals > 0)
						pairs.Add(new string[] {line.Substring(0, equals), line.Substring(equals + 1)});
				}
			}
			return pairs;
		}

		/// <summary>
		/// Reads a language file into a table of key and text.
		/// </summary>
		public static Hashtable Read(string fileName)
		{
			Hashtable texts = new Hashtable();
			foreach (string[] pair in ReadPairs(fileName))
				texts[pair[0]] = pair[1];
			return texts;
		}

		public void ChangeLocale(string culture)
		{
			fTexts = Read(FileName(culture));
			if (LocaleChanged != null)
				LocaleChanged();
		}
	}
}
