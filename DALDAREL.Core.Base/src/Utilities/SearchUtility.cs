/*
 * Lists files matching a wildcard mask, optionally recursing depth-first into subdirectories. The
 * files of a directory are added before those of its subdirectories, all into one shared list.
 */
using System.Collections.Generic;
using System.IO;

namespace DALDAREL.Core.Base.Utilities
{
	public static class SearchUtility
	{
		public static List<string> SearchDirectory(string directory, string filemask, bool searchSubdirectories, bool ignoreHidden)
		{
			var fileList = new List<string>();
			SearchDirectory(directory, filemask, fileList, searchSubdirectories, ignoreHidden);
			return fileList;
		}

		public static List<string> SearchDirectory(string directory, string filemask, bool searchSubdirectories)
		{
			// This overload keeps hidden files and directories.
			return SearchDirectory(directory, filemask, searchSubdirectories, false);
		}

		private static void SearchDirectory(string directory, string filemask, List<string> fileList, bool searchSubdirectories, bool ignoreHidden)
		{
			// File system errors, such as a missing directory, are not caught here and reach the
			// caller.
			var files = Directory.GetFiles(directory, filemask);
			foreach (var file in files)
			{
				if (ignoreHidden &&  ((File.GetAttributes(file) & FileAttributes.Hidden) == FileAttributes.Hidden))
				{
					//File is hidden.
					continue;
				}
				fileList.Add(file);
			}

			if (searchSubdirectories)
			{
				var subDirectories = Directory.GetDirectories(directory);
				foreach (var subDirectory in subDirectories)
				{
					// A hidden directory is skipped whole, so nothing below it is returned even if
					// its files are visible.
					if (ignoreHidden && ((File.GetAttributes(subDirectory) & FileAttributes.Hidden) == FileAttributes.Hidden))
					{
						//Directory is hidden.
						continue;
					}
					SearchDirectory(subDirectory, filemask, fileList, searchSubdirectories, ignoreHidden);
				}
			}
		}
	}
}
