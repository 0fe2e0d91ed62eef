/*
 * Keeps script text as files in one directory, one file per name, with a fixed extension added to
 * each name. The constructor creates the directory if it is missing, but only logs a failure to do
 * so. Every file operation runs inside one static lock, so calls from all instances in the process
 * run one at a time. BuildFilePath turns each name into a path and refuses names that resolve
 * outside the directory. Load and Save call GetFileNames and Delete while already holding the
 * lock, which works because C# locks are reentrant.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using Telbezo.Palplus.Base.Exceptions;

using NLog;

#endregion

namespace Telbezo.Palplus.Scheduler.JobExecution
{
	/// <summary>
	/// Class implements cache for script methods.
	/// </summary>
	internal class StorageAccess : IScriptStore
	{
		private readonly string storageDirectory;
		/// <summary>
		/// Added to every name to form the file name, and used as the search pattern in
		/// GetFileNames; with ".xml", the name "job" maps to "job.xml".
		/// </summary>
		private readonly string fileExtension;
		private static readonly Logger logger = LogManager.GetLogger(typeof(StorageAccess).FullName);
		/// <summary>
		/// Static, so the lock is shared across instances; it is reentrant, so nested calls on the
		/// same thread do not deadlock.
		/// </summary>
		private static readonly object syncObject = new object();

		#region Construction

		/// <summary>
		/// Null or empty arguments throw ArgumentException; if the directory cannot be created,
		/// later calls find it missing and fall into their missing-directory branches.
		/// </summary>
		public StorageAccess(string storageDirectory, string fileExtension)
		{
			if (string.IsNullOrEmpty(storageDirectory))
			{
				throw new ArgumentException("storageDirectory");
			}
			if (string.IsNullOrEmpty(fileExtension))
			{
				throw new ArgumentException("fileExtension");
			}

			this.storageDirectory = storageDirectory;
			this.fileExtension = fileExtension;
			try
			{
				if (!Directory.Exists(storageDirectory))
				{
					Directory.CreateDirectory(storageDirectory);
				}
			}
			catch (IOException ioException)
			{
				var msg = string.Format(CultureInfo.InvariantCulture, "Error while creating storage Directories");
				logger.WarnException(msg, ioException);
			}
			catch (UnauthorizedAccessException unauthorizedAccessException)
			{
				var msg = string.Format(CultureInfo.InvariantCulture, "Error while creating storage Directories");
				logger.WarnException(msg, unauthorizedAccessException);
			}
		}
		#endregion

		/// <summary>
		/// Read failures come back as false with empty text instead of an exception; Load turns
		/// false into PalResourceNotAvailableException.
		/// </summary>
		private bool TryReadXmlText(string path, out string xmlText)
		{
			// Check arguments.
			if (string.IsNullOrEmpty(path))
				throw new ArgumentException("path");

			xmlText = string.Empty;
			bool success = false;
			try
			{
				lock (syncObject)
				{
					logger.Debug("reading file {0}.", path);
					using (var textReader = new StreamReader(path, Encoding.UTF8))
					{
						xmlText = textReader.ReadToEnd();
						textReader.Close();
					}
				}
				success = true;
			}
			catch (IOException ioException)
			{
				var msg = string.Format(CultureInfo.InvariantCulture, "Error while reading file {0}.", path);
				logger.WarnException(msg, ioException);
			}
			catch (UnauthorizedAccessException unauthorizedAccessException)
			{
				var msg = string.Format(CultureInfo.InvariantCulture, "Error while reading file {0}.", path);
				logger.WarnException(msg, unauthorizedAccessException);
			}
			return success;
		} 

		/// <summary>
		/// Returns bare names with the directory and extension stripped, or an empty list when the
		/// directory is missing or listing fails.
		/// </summary>
		public IEnumerable<string> GetFileNames()
		{
			// Check the directory.
			if (!Directory.Exists(storageDirectory))
			{
				return new List<string>();
			}
			
			try
			{
				lock (syncObject)
				{
					List<string> storageDirectoryFiles = new List<string>();
					storageDirectoryFiles.AddRange(Directory.GetFiles(storageDirectory, "*" + fileExtension));
					// The list is filled inside the lock; the name projection is deferred and runs
					// over that in-memory list when the caller enumerates it.
					return storageDirectoryFiles.Select(path => Path.GetFileNameWithoutExtension(path));
				}
			}
			catch (IOException ioException)
			{
				var msg = string.Format(CultureInfo.InvariantCulture, "Error while getting filenames to update mehtod cache.");
				logger.WarnException(msg, ioException);
			}
			catch (UnauthorizedAccessException unauthorizedAccessException)
			{
				var msg = string.Format(CultureInfo.InvariantCulture, "Error while getting filenames to update mehtod cache.");
				logger.WarnException(msg, unauthorizedAccessException);
			}
			return new List<string>();
		}


		/// <summary>
		/// Throws PalInvalidResourceException when the directory or file is missing, and
		/// PalResourceNotAvailableException when the name is not listed or the read fails.
		/// </summary>
		public string Load(string fileName)
		{
			// Check the argument.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentException("fileName");
			}
			
			lock (syncObject)
			{
				// Check the directory.
				if (!Directory.Exists(storageDirectory))
				{
					throw new PalInvalidResourceException("File does not exists.");
				}

				// Check the file path.
				string path = BuildFilePath(fileName);
				if (!File.Exists(path))
				{
					throw new PalInvalidResourceException("File does not exists.");
				}
				
				// Load the file.
				string xmlText;
				// Enumerable.Contains compares case-sensitively, so a name that differs only in
				// case from the file on disk can pass File.Exists and still fail here.
				if (GetFileNames().Contains(fileName) && TryReadXmlText(path, out xmlText))
				{
					return xmlText;
				}

				// Something went wrong.
				throw new PalResourceNotAvailableException("There is no script with the given name.");
			}
		}

		/// <summary>
		/// Empty content is rejected; with the directory missing the call returns without writing,
		/// and write errors are logged and rethrown as PalInvalidResourceException.
		/// </summary>
		public void Save(string fileName, string content)
		{
			// Check the arguments.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}

			if (string.IsNullOrEmpty(content))
			{
				throw new ArgumentNullException("content");
			}

			logger.Debug(string.Format("Save(..)"));

			// Get the file path.
			string path = BuildFilePath(fileName);

			lock (syncObject)
			{
				// Check the directory.
				if (!Directory.Exists(storageDirectory))
				{
					return;
				}

				// Check if file already exists.
				if (File.Exists(path))
				{
					// Delete clears a read-only flag before deleting; if deletion fails it only
					// logs, and the writer below then tries to overwrite the file.
					this.Delete(fileName);
				}

				// Save the file.
				try
				{
					// Append is false, so any remaining file is truncated rather than extended.
					using (var outfile = new StreamWriter(path, false, Encoding.UTF8))
					{
						outfile.Write(content);
						outfile.Close();
					}
				}
				catch (IOException ioException)
				{
					string msg = string.Format(CultureInfo.InvariantCulture, "Error while writing file: {0}", path);
					logger.WarnException(msg, ioException);
					throw new PalInvalidResourceException(string.Format("IO Exception: {0}", ioException.Message));
				}
				catch (UnauthorizedAccessException unauthorizedAccessException)
				{
					string msg = string.Format(CultureInfo.InvariantCulture, "Error while writing file: {0}", path);
					logger.WarnException(msg, unauthorizedAccessException);
					throw new PalInvalidResourceException(string.Format("UnauthorizedAccessException: {0}", unauthorizedAccessException.Message));
				}
			}

		}

		/// <summary>
		/// Does nothing when the directory or file is missing; delete failures are logged, not
		/// thrown.
		/// </summary>
		public void Delete(string fileName)
		{
			// Check the argument.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentException("fileName");
			}

			// Get the file path.
			string path = BuildFilePath(fileName);

			lock (syncObject)
			{
				// Check the directory.
				if (!Directory.Exists(storageDirectory))
				{
					return;
				}

				// Check the file path.
				if (!File.Exists(path))
				{
					return;
				}

				// Delete the file.
				try
				{
					FileInfo file = new FileInfo(path);
					FileAttributes attribute = file.Attributes;
					// File.Delete throws UnauthorizedAccessException on read-only files, so the
					// flag is cleared first.
					if (((attribute) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						file.Attributes &= ~FileAttributes.ReadOnly;
					}
					File.Delete(path);
				}
				catch (IOException ioException)
				{
					string msg = string.Format(CultureInfo.InvariantCulture, "Error while deleting method: {0}", path);
					logger.WarnException(msg, ioException);
				}
				catch (UnauthorizedAccessException unauthorizedAccessException)
				{
					string msg = string.Format(CultureInfo.InvariantCulture, "Error while deleting method: {0}", path);
					logger.WarnException(msg, unauthorizedAccessException);
				}
			}
		}

		/// <summary>
		/// A missing directory or source, or an existing destination, throws
		/// PalInvalidResourceException; failures during the copy itself are only logged.
		/// </summary>
		public void Copy(string sourceFileName, string destinationFileName)
		{
			// Check the arguments.
			if (string.IsNullOrEmpty(sourceFileName))
			{
				throw new ArgumentNullException("sourceFileName");
			}

			if (string.IsNullOrEmpty(destinationFileName))
			{
				throw new ArgumentNullException("destinationFileName");
			}

			// Get the file paths.
			string sourcePath = BuildFilePath(sourceFileName);
			// Takes the text between the first and second dot of the source name as the extension
			// for the destination name. A source name without a dot leaves the destination name
			// as given.
			string fileExtension = sourceFileName.Split('.').ElementAtOrDefault(1);
			// Example: source "job.v1" and destination "new" give destination name "new.v1", so
			// the path ends in "new.v1" plus the stored extension.
			string destinationPath = BuildFilePath(fileExtension == null ? destinationFileName : destinationFileName + "." + fileExtension);

			lock (syncObject)
			{
				// Check the directory.
				if (!Directory.Exists(storageDirectory))
				{
					throw new PalInvalidResourceException(string.Format("Storage directory {0} does not exists.", storageDirectory));
				}

				// Check the file path.
				if (!File.Exists(sourcePath))
				{
					throw new PalInvalidResourceException(string.Format("File {0} does not exists.", sourcePath));
				}

				// Check the file path.
				if (File.Exists(destinationPath))
				{
					throw new PalInvalidResourceException(string.Format("File {0} already exists.", destinationPath));
				}

				// Save the file.
				try
				{
					// Copies without overwrite; the existence check above already ruled out an
					// existing destination.
					File.Copy(sourcePath, destinationPath);
					FileInfo file = new FileInfo(destinationPath);
					FileAttributes attribute = file.Attributes;
					// The copy can carry the source's read-only flag, which is cleared so later
					// writes to the copy do not fail on it.
					if (((attribute) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						file.Attributes &= ~FileAttributes.ReadOnly;
					}

				}
				catch (IOException ioException)
				{
					string msg = string.Format(CultureInfo.InvariantCulture, "Error while copying method {0} to {1}", sourcePath, destinationPath);
					logger.WarnException(msg, ioException);
				}
				catch (UnauthorizedAccessException unauthorizedAccessException)
				{
					string msg = string.Format(CultureInfo.InvariantCulture, "Error while copying method {0} to {1}", sourcePath, destinationPath);
					logger.WarnException(msg, unauthorizedAccessException);
				}
			}
		}

		/// <summary>
		/// Appends the extension, resolves the full path and requires it to begin with the full
		/// storage path plus a separator, ignoring case; with storage "C:\s", the name "..\x"
		/// resolves to "C:\x" plus the extension, which is not under "C:\s\", so ArgumentException
		/// is thrown.
		/// </summary>
		private string BuildFilePath(string fileName)
		{
			string path = Path.Combine(storageDirectory, fileName + this.fileExtension);
			// Trimming and re-adding one separator makes the prefix exact, so a sibling such as
			// "C:\s2" cannot match "C:\s".
			string baseDirectory = Path.GetFullPath(storageDirectory)
				.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			if (!Path.GetFullPath(path).StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
			{
				throw new ArgumentException("fileName");
			}
			return path;
		}
	}
}
