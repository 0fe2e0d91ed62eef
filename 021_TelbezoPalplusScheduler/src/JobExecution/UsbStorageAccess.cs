/*
 * Reads script files from one folder, filtered by a single extension, and copies them out; writing
 * and deleting are refused with NotSupportedException. GetFileNames lists base names. Load reads a
 * file as UTF-8 after checking that the folder and the file exist and that its name is listed.
 * Copy copies a file to a given full path and clears its read-only flag. All file access is
 * serialized on a static lock shared by every instance. IO and access errors become an empty list
 * or a false read result when listing or reading, and PalInvalidResourceException when copying.
 */
namespace Telbezo.Palplus.Scheduler.JobExecution
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using NLog;
	using System.Text;
	using Telbezo.Palplus.Base.Exceptions;
	using System.Globalization;

	class UsbStorageAccess : IScriptStore
	{
		/// <summary>
		/// Used exactly as given and combined with base names to build paths, so a relative value
		/// depends on the current directory.
		/// </summary>
		readonly string storageDirectory;
		readonly string fileExtension;

		private static readonly Logger logger = LogManager.GetLogger(typeof(UsbStorageAccess).FullName);
		static readonly object syncObject = new object();

		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UsbStorageAccess" /> class.
		/// </summary>
		/// <param name="storageDirectory"> directory to work on</param>
		/// <param name="fileExtension"> file extension to recognize as being valid</param>
		public UsbStorageAccess(string storageDirectory, string fileExtension)
		{
			if (String.IsNullOrEmpty(storageDirectory)) throw new ArgumentException("storageDirectory");
			if (String.IsNullOrEmpty(fileExtension)) throw new ArgumentException("fileExtension");
			this.storageDirectory = storageDirectory;
			this.fileExtension = fileExtension;
		}


		#endregion

		#region Methods

		/// <summary>
		/// Returns false with empty text after logging a warning on IOException (which covers a
		/// missing file) or UnauthorizedAccessException; any other exception propagates.
		/// </summary>
		private bool TryReadXmlText(string path, out string xmlText)
		{
			if (String.IsNullOrEmpty(path)) throw new ArgumentException("path");

			xmlText = string.Empty;
			bool success = false;
			try
			{
				lock (syncObject)
				{
					using (StreamReader sr = new StreamReader(path, Encoding.UTF8))
					{
						xmlText = sr.ReadToEnd();
						sr.Close();
					}
				}
				success = true;
			}
			catch (IOException ex)
			{
				var message = string.Format(
					CultureInfo.InvariantCulture,
					"Error while reading file {0}.",
					path);
				logger.WarnException(message, ex);
			}
			catch (UnauthorizedAccessException ex)
			{
				var message = string.Format(
					CultureInfo.InvariantCulture,
					"Error while reading file {0}.",
					path);
				logger.WarnException(message, ex);
			}

			return success;
		}

		#endregion

		#region Implementation of IScriptStore

		/// <summary>
		/// Returns a the names of all available files.
		/// </summary>
		public IEnumerable<string> GetFileNames()
		{
			// A missing folder yields an empty list without taking the lock.
			if (! Directory.Exists(this.storageDirectory))
			{
				return new List<string>();
			}

			try
			{
				// Monitor locks are reentrant, so Load can call this while already holding
				// syncObject without deadlocking.
				lock (syncObject)
				{
					List<string> files = new List<string>();
					files.AddRange(Directory.GetFiles(this.storageDirectory, "*" + fileExtension));

					// Select is deferred, but it runs over a list that is already filled, so
					// enumerating later does not touch the file system again.
					return files
						.Select(path => Path.GetFileNameWithoutExtension(path));
				}
			}
			catch (IOException assertException)
			{
				var message = string.Format(
					CultureInfo.InvariantCulture,
					"Error while getting filenames to update mehtod cache.");
				logger.WarnException(message, assertException);
			}
			catch (UnauthorizedAccessException assertException)
			{
				var message = string.Format(
					CultureInfo.InvariantCulture,
					"Error while getting filenames to update mehtod cache.");
				logger.WarnException(message, assertException);
			}

			return new List<string>();
		}

		/// <summary>
		/// Loads the specified file name.
		/// </summary>
		/// <param name="fileName">Name of the file to set in front of the file extension.</param>
		public string Load(string fileName)
		{
			if (String.IsNullOrEmpty(fileName)) throw new ArgumentException("fileName");

			string returnValue;
			lock (syncObject)
			{
				// A missing folder or file raises PalInvalidResourceException, while a listed file
				// that cannot be read raises PalResourceNotAvailableException.
				if (!Directory.Exists(this.storageDirectory)) throw new PalInvalidResourceException("File does not exists.");
				string path = BuildFilePath(fileName);
				if (!File.Exists(path)) throw new PalInvalidResourceException("File does not exists.");

				string readXmlContent;
				// The name must appear in the listing with the same case. On a case-insensitive
				// file system "mix" can pass File.Exists for "Mix.xml" and still fail here.
				if (this.GetFileNames().Contains(fileName)
					&& TryReadXmlText(path, out readXmlContent))
				{
					returnValue = readXmlContent;
				}
				else
				{
					throw new PalResourceNotAvailableException("There is no script with the given name.");
				}
			}

			return returnValue;
		}

		public void Save(string fileName, string content)
		{
			throw new NotSupportedException("Save");
		}

		public void Delete(string fileName)
		{
			throw new NotSupportedException("Save");
		}

		public void Copy(string sourceFileName, string destinationFileName)
		{
			if (String.IsNullOrEmpty(sourceFileName)) throw new ArgumentNullException("sourceFileName");
			if (String.IsNullOrEmpty(destinationFileName)) throw new ArgumentNullException("destinationFileName");
			// The source is a base name resolved inside the storage folder, while
			// destinationFileName is used as a complete path.
			string methodPath = BuildFilePath(sourceFileName);

			lock (syncObject)
			{
				if (!Directory.Exists(this.storageDirectory))
					throw new PalInvalidResourceException(
						string.Format("Storage directory {0} does not exists.", storageDirectory));
				if (!File.Exists(methodPath))
					throw new PalInvalidResourceException(
						string.Format("File {0} does not exists.", methodPath));
				// An existing destination is refused before copying, so nothing is overwritten.
				if (File.Exists(destinationFileName))
					throw new PalInvalidResourceException(
						string.Format("File {0} already exists.", destinationFileName));

				try
				{
					// Files on removable media can carry the read-only attribute into the copy;
					// clearing it lets the imported file be changed or deleted later.
					File.Copy(methodPath, destinationFileName);
					FileInfo copiedFileInfo =
						new FileInfo(destinationFileName);

					FileAttributes myFileAttributes = copiedFileInfo.Attributes;
					// Check if readonly, to mark it as not readonly
					if ((myFileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
						copiedFileInfo.Attributes &= ~FileAttributes.ReadOnly;
				}
				catch (IOException ex)
				{
					var message = string.Format(
						CultureInfo.InvariantCulture,
						"Error while copying method {0} to {1}",
						methodPath, destinationFileName);
					logger.WarnException(message, ex);

					throw new PalInvalidResourceException("IO Exception occurred while copying file to flashdisk.");
				}
				catch (UnauthorizedAccessException ex)
				{
					var message = string.Format(
						CultureInfo.InvariantCulture,
						"Error while copying method {0} to {1}",
						methodPath, destinationFileName);
					logger.WarnException(message, ex);

					throw new PalInvalidResourceException("UnauthorizedAccess Exception occurred while copying file to flashdisk.");
				}

			}
		}
		#endregion

		/// <summary>
		/// Buildfile path of the given filename
		/// </summary>
		string BuildFilePath(string fileName)
		{
			// For example, "Mix" with folder "USBDisk\Scripts" and extension ".xml" gives
			// "USBDisk\Scripts\Mix.xml".
			return Path.Combine(storageDirectory, (fileName) + fileExtension);
		}
	}
}
