/*
 * Decides which shell items a folder browser hides. A FolderBrowserFilter holds an ordered
 * collection of regex specs, each flagged for files, folders or both, and ShouldFilter tests a
 * name against the specs that apply to its kind. Each spec compiles its pattern whenever Filter is
 * set.
 */
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace vbAccelerator.Components.Shell
{
	// -----------------------------------------
	// FolderBrowserFilter
	// -----------------------------------------
	public class FolderBrowserFilter
	{
		private bool applyFilter = false;
		private FileFilterSpecificationCollection items = null;

		public FolderBrowserFilter()
		{
			items = new FileFilterSpecificationCollection();
		}

		public FolderBrowserFilter(FileFilterSpecificationCollection items)
		{
			// Keeps the caller's collection itself, so later changes to it alter this filter.
			this.items = items;
		}

		public bool ApplyFilter
		{
			get { return applyFilter; }
			set { applyFilter = value; }
		}

		/// <summary>
		/// Returns false at the first applicable spec whose pattern matches, true if applicable
		/// specs exist and none match, and false when no spec applies. With file specs \.txt$ and
		/// \.doc$, a.txt gives false, a.bmp gives true, and any folder gives false. ApplyFilter is
		/// not read here.
		/// </summary>
		public virtual bool ShouldFilter(string file, bool isFolder)
		{
			bool matched = false;

			if (items.Count > 0)
			{
				foreach (FileFilterSpecification filter in items)
				{
					if (isFolder)
					{
						if (filter.ApplyToFolder)
						{
							if (filter.RegularExpression.IsMatch(file))
							{
								matched = false;
								break;
							}
							else
							{
								matched = true;
							}
						}
					}
					else 
					{
						if (filter.ApplyToFile)
						{
							if (filter.RegularExpression.IsMatch(file))
							{
								matched = false;
								break;
							}
							else
							{
								matched = true;
							}
						}
					}
				}
			}
	
			return matched;
		}

		public FileFilterSpecificationCollection Items
		{
			get { return items; }
		}
	}

	// -----------------------------------------
	// FileFilterSpecificationCollection
	// -----------------------------------------
	public class FileFilterSpecificationCollection : CollectionBase
	{
		public FileFilterSpecificationCollection() 
		{
		}

		public FileFilterSpecificationCollection(FileFilterSpecification[] filters) 
		{
			foreach (FileFilterSpecification filter in filters)
			{
				base.InnerList.Add(filter);
			}
		}

		public void Add(FileFilterSpecification filter)
		{
			base.InnerList.Add(filter);
		}        

		public FileFilterSpecification this [int index] 
		{
			get 
			{
				return (FileFilterSpecification) base.InnerList[index];
			}
			set 
			{
				base.InnerList[index] = value;
			}
		}
	}

	// -----------------------------------------
	// FileFilterSpecification
	// -----------------------------------------
	public class FileFilterSpecification
	{
		private Regex regularExpression = null;
		private string filter = "";
		private bool applyToFile = true;
		private bool applyToFolder = false;

		public FileFilterSpecification() 
		{
		}

		public FileFilterSpecification(string filter, bool applyToFile, bool applyToFolder)
		{
			Filter = filter;
			this.applyToFile = applyToFile;
			this.applyToFolder = applyToFolder;
		}

		public bool ApplyToFile {
			get { return applyToFile; }
			set { applyToFile = value; }
		}

		public bool ApplyToFolder {
			get { return applyToFolder; }
			set { applyToFolder = value; }
		}

		public string Filter
		{
			get 
			{
				return filter;
			}
			set 
			{
				filter = value;
				// An invalid pattern throws ArgumentException here, leaving the new text in filter
				// alongside the old regex.
				regularExpression = new Regex(filter);
			}
		}

		internal Regex RegularExpression
		{
			// Null until Filter is set, so a spec built with the parameterless constructor needs a
			// Filter before ShouldFilter uses it.
			get { return regularExpression; }
		}
	}
}
