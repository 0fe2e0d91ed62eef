namespace Telbezo.Palplus.Scheduler.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml;

    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;
    using Telbezo.Palplus.Scheduler.DtoImplementation;

    using NLog;

    /// <summary>
    /// File based storage for sample timing information
    /// </summary>
    internal class TimingInformationStore
    {
        #region Static Members

        /// <summary>
        /// The syncronization object
        /// </summary>
        private static readonly object syncObject = new object();

        /// <summary>
        /// The singleton instance of the <see cref="TimingInformationStore"/>
        /// </summary>
        private static readonly TimingInformationStore instance = new TimingInformationStore();

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.TimingInformationStore");

        /// <summary>
        /// Gets the singleton <see cref="TimingInformationStore" />  instance.
        /// </summary>
        public static TimingInformationStore Instance
        {
            get
            {
                return instance;
            }
        }

        #endregion

        #region Member fields

        /// <summary>
        /// The <see cref="SchedulerConfiguration"/> singleton instance
        /// </summary>
        private readonly SchedulerConfiguration schedulerConfiguration = SchedulerConfiguration.Instance();

        /// <summary>
        /// Stores recently read timing infomation for faster reads
        /// </summary>
        private Dictionary<string, ISampleTimingInformation> timingInfoCache = new Dictionary<string, ISampleTimingInformation>();
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TimingInformationStore"/> class.
        /// </summary>
        private TimingInformationStore()
        {
            if (!Directory.Exists(this.schedulerConfiguration.TimingInformationStorageDirectory))
            {
                Directory.CreateDirectory(this.schedulerConfiguration.TimingInformationStorageDirectory);
            }
        }

        /// <summary>
        /// Determines whether <see cref="ISampleTimingInformation"/> for the sample identified by methodName and methodHash is stored.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="methodHash">The method hash.</param>
        /// <returns>
        ///   <c>true</c> if [has timing information] [the specified method name]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasTimingInformation(string methodName, string methodHash)
        {
            string filePath;
            return this.TryFindFile(methodName, methodHash, out filePath);
        }

        /// <summary>
        /// Reads the timing information for the sample identified by methodName and methodHash.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="methodHash">The method hash.</param>
        /// <returns>a <see cref="ISampleTimingInformation"/> or <c>null</c> if no timing information is available</returns>
        public ISampleTimingInformation ReadTimingInformation(string methodName, string methodHash)
        {
            // Ensure that a read is not done while a write is in process and the other way round
            lock (TimingInformationStore.syncObject)
            {
                if (methodName == null)
                {
                    throw new ArgumentNullException("methodName");
                }

                if (methodHash == null)
                {
                    throw new ArgumentNullException("methodHash");
                }

                ISampleTimingInformation returnValue = null;
                
                try
                {
                    var stopWatch = Stopwatch.StartNew();

                    // try get sampleTimingInformation from cache
                    if (this.timingInfoCache.ContainsKey(methodHash))
                    {
                        // A cache hit returns before the file is touched, so the stopwatch is
                        // never stopped and nothing is logged for cached reads. The cache is keyed
                        // by method hash only, so two method names sharing a hash share one entry.
                        return this.timingInfoCache[methodHash];
                    }

                    string filepath;
                    if (this.TryFindFile(methodName, methodHash, out filepath))
                    {
                        // Open read-only with read-write share to allow parallel reads.
                        using (var fileStream = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            using (var xmlReader = XmlReader.Create(fileStream))
                            {
                                // Only the wrapped timing information is kept; the method hash
                                // stored alongside it in the file is used for lookup, not
                                // returned.
                                returnValue = SampleTimingInformationDecorator.FromXml(xmlReader).SampleTimingInformation;
                            }

                            fileStream.Close();
                        }
                    }

                    if (returnValue != null)
                    {
                        // Only a successfully parsed result is cached; a missing file leaves the
                        // cache untouched, so the next read tries the disk again.
                        this.AddOrUpdateCache(methodHash, returnValue);
                    }

                    stopWatch.Stop();
                    TimingInformationStore.logger.Info(string.Format(CultureInfo.InvariantCulture, "Sample timing info read in {0} ms.", stopWatch.ElapsedMilliseconds));
                }
                catch (FileNotFoundException exception)
                {
                    TimingInformationStore.logger.WarnException(string.Format("Sample timing info file '{0}' not found.", GetFileName(methodName)), exception);
                }
                catch (XmlException exception)
                {
                    // A file that cannot be parsed is removed so later reads do not fail on it
                    // again. This runs while the lock is held, which works because the nested lock
                    // in DeleteTimingInformation is taken on the same thread and Monitor locks are
                    // reentrant.
                    this.DeleteTimingInformation(methodName, methodHash);
                    TimingInformationStore.logger.WarnException(string.Format("Sample timing info file '{0}' deleted due to XmlException.", GetFileName(methodName)), exception);
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Writes the timing information for the sample identified by methodName and methodHash.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="methodHash">The method hash.</param>
        /// <param name="data">The timing information.</param>
        public void WriteTimingInformation(string methodName, string methodHash, ISampleTimingInformation data)
        {
            // Ensure that a read is not done while a write is in process and the other way round
            lock (TimingInformationStore.syncObject)
            {
                if (methodName == null)
                {
                    throw new ArgumentNullException("methodName");
                }

                if (methodHash == null)
                {
                    throw new ArgumentNullException("methodHash");
                }

                if (data == null)
                {
                    throw new ArgumentNullException("data");
                }

                string filePath = string.Empty;
                try
                {
                    // Eviction happens before the new file is written, so after writing the count
                    // is at most the configured maximum. Replacing an existing entry still evicts
                    // when the store is full, which can remove one more file than strictly needed.
                    if (this.StoredTimingInformationCount >= this.schedulerConfiguration.TimingInformationStoreMaxCount)
                    {
                        this.DeleteOldestTimingInformation();
                    }

                    if (!this.TryFindFile(methodName, methodHash, out filePath))
                    {
                        filePath = this.GetFilePath(methodName);
                    }
                    else
                    {
                        // The old file is deleted and its cache entry dropped so the following
                        // AddOrUpdateCache adds the new data rather than merging it into stale
                        // cached blocks.
                        File.Delete(filePath);
                        this.RemoveFromCache(methodHash);
                    }

                    var stopWatch = Stopwatch.StartNew();

                    // The decorator pairs the data with its method hash; TryFindFile later reads
                    // that hash back from each file to tell files with the same name apart.
                    var timingInformation = new SampleTimingInformationDecorator(data, methodHash);

                    var settings = new XmlWriterSettings { Encoding = System.Text.Encoding.UTF8 };

                    using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        using (var xmlwriter = XmlWriter.Create(fileStream, settings))
                        {
                            SampleTimingInformationDecorator.WriteXml(xmlwriter, timingInformation);
                        }

                        fileStream.Close();
                    }

                    // The cache entry for this hash was removed above or never existed, so this
                    // normally adds the passed data itself. AddOrUpdateCache removes any FinishUp
                    // block from that object, which the caller will see.
                    this.AddOrUpdateCache(methodHash, data);

                    stopWatch.Stop();
                    TimingInformationStore.logger.Info(string.Format(CultureInfo.InvariantCulture, "Sample timing info written in {0} ms.", stopWatch.ElapsedMilliseconds));
                }
                catch (FileNotFoundException)
                {
                    TimingInformationStore.logger.Warn(string.Format(CultureInfo.InvariantCulture, "File {0} not found.", GetFileName(methodName)));
                }
                catch (XmlException exception)
                {
                    // The XmlException can come from GetMethodHash while scanning existing files,
                    // so the entry for this method is cleared before the next attempt.
                    this.DeleteTimingInformation(methodName, methodHash);
                    var txt = string.Format(CultureInfo.InvariantCulture, "Deleted timing info of {0} in file {1} due to an XmlException", methodName, filePath);
                    TimingInformationStore.logger.WarnException(txt, exception);
                }
                catch (IOException exception)
                {
                    var txt = string.Format(CultureInfo.InvariantCulture, "Error while writing sample timing info in file {0}", filePath);
                    TimingInformationStore.logger.WarnException(txt, exception);
                }
            }
        }

        /// <summary>
        /// Updates the timing information.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="methodHash">The method hash.</param>
        /// <param name="data">The data.</param>
        /// <exception cref="System.ArgumentNullException">
        /// methodName
        /// or
        /// methodHash
        /// or
        /// data
        /// </exception>
        public void UpdateTimingInformation(string methodName, string methodHash, SampleTimingInfoEntity data)
        {
            // Ensure that a read is not done while a write is in process and the other way round
            lock (syncObject)
            {
                if (methodName == null)
                {
                    throw new ArgumentNullException("methodName");
                }

                if (methodHash == null)
                {
                    throw new ArgumentNullException("methodHash");
                }

                if (data == null)
                {
                    throw new ArgumentNullException("data");
                }

                string filePath = string.Empty;
                try
                {
                    // Updating only patches an existing file; without one nothing is written and
                    // the cache stays as it is.
                    if (!this.TryFindFile(methodName, methodHash, out filePath))
                    {
                        logger.Log(LogLevel.Warn, string.Format(CultureInfo.InvariantCulture, "File {0} not found.", GetFileName(methodName)));
                        return;
                    }

                    using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        using (var reader = new StreamReader(fileStream))
                        {
                            try
                            {
                                // load file into XmlDocument
                                var xmlDocument = new XmlDocument();
                                // With no resolver set, external entities and DTDs referenced by
                                // the file are not fetched while loading.
                                xmlDocument.XmlResolver = null;
                                xmlDocument.Load(reader);

                                // The read stream is closed before the file is reopened with
                                // FileMode.Create below, because that open uses FileShare.None and
                                // would otherwise conflict with this handle.
                                fileStream.Close();

                                var rootElement = xmlDocument.DocumentElement;

                                // check rootElement for 'null'
                                if (rootElement == null)
                                {
                                    return;
                                }

                                // create namespace manager for XPath Query
                                var namespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
                                namespaceManager.AddNamespace("ns", "http://telbezo.ch/pal3/api/v1/");

                                // change values of already stored action blocks (with same id and type)
                                bool updatedFile = false;
                                // Only blocks whose id and type already exist in the file are
                                // changed; new blocks in data are logged and skipped, never added.
                                // FinishUp blocks are never written back, matching the cache,
                                // which removes them.
                                foreach (ActionBlockTimingInfoEntity actionBlockEntity in data.ActionBlocks)
                                {
                                    if (actionBlockEntity.Type != ActionBlockType.FinishUp)
                                    {
                                        // Id and type are inserted into the XPath as text. A value
                                        // containing a double quote would make the expression
                                        // invalid.
                                        var xPath = string.Format(CultureInfo.InvariantCulture, "//ns:ActionBlockTimingInfoEntity[@id=\"{0}\" and @type=\"{1}\"]", actionBlockEntity.Id, actionBlockEntity.Type);
                                        var xmlElement = rootElement.SelectSingleNode(xPath, namespaceManager);
                                        if (xmlElement == null)
                                        {
                                            logger.Log(LogLevel.Warn, string.Format(CultureInfo.InvariantCulture, "Could not update ActionBlockTimingInfoEntity (id={0}, Type={1}) in {2}", actionBlockEntity.Id, actionBlockEntity.Type, filePath));
                                            continue;
                                        }

                                        // Invariant culture keeps the decimal separator stable, so
                                        // files written on machines with different regional
                                        // settings parse the same way.
                                        xmlElement.Attributes["startTime"].Value = actionBlockEntity.StartTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        xmlElement.Attributes["duration"].Value = actionBlockEntity.Duration.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        updatedFile = true;
                                    }
                                }

                                // write it back
                                if (updatedFile)
                                {
                                    // Whitespace is preserved on save so only the changed
                                    // attribute values differ from the file as read.
                                    xmlDocument.PreserveWhitespace = true;
                                    var stopwatch = Stopwatch.StartNew();
                                    using (var writeStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                                    {
                                        xmlDocument.Save(writeStream);
                                        writeStream.Close();
                                    }

                                    stopwatch.Stop();
                                    logger.Info(string.Format(CultureInfo.InvariantCulture, "Sample timing info updated in {0} ms.", stopwatch.ElapsedMilliseconds));
                                }
                            }
                            finally
                            {
                                // Closing an already closed reader or stream has no effect, so
                                // this is harmless after the early close above.
                                reader.Close();
                                fileStream.Close();
                            }
                        }
                    }

                    // The cache is merged even when no block matched and the file was not
                    // rewritten, so cache and file can diverge for blocks missing from the file.
                    this.AddOrUpdateCache(methodHash, data);
                }
                catch (PalException palException)
                {
                    var txt = string.Format(CultureInfo.InvariantCulture, "Error while updating sample timing info in file {0}", filePath);
                    logger.ErrorException(txt, palException);
                }
                catch (IOException exception)
                {
                    var txt = string.Format(CultureInfo.InvariantCulture, "Error while updating sample timing info in file {0}", filePath);
                    logger.ErrorException(txt, exception);
                }
            }
        }

        /// <summary>
        /// Deletes the timing information of the sample identified by methodName and methodHash.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="methodHash">The method hash.</param>
        public void DeleteTimingInformation(string methodName, string methodHash)
        {
            lock (syncObject)
            {
                if (methodName == null)
                {
                    throw new ArgumentNullException("methodName");
                }
    
                if (methodHash == null)
                {
                    throw new ArgumentNullException("methodHash");
                }

                try
                {
                    string filePath;
                    if (this.TryFindFile(methodName, methodHash, out filePath))
                    {
                        File.Delete(filePath);
                        this.RemoveFromCache(methodHash);
                    }
                }
                catch (XmlException)
                {
                    string filePath;
                    if (this.TryFindFile(methodName, out filePath))
                    {
                        File.Delete(filePath);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes all timing information.
        /// </summary>
        public void DeleteAllTimingInformation()
        {
            lock (TimingInformationStore.syncObject)
            {
                var directory = this.schedulerConfiguration.TimingInformationStorageDirectory;
                if (!Directory.Exists(directory))
                {
                    return;
                }

                var storedFiles = Directory.GetFiles(directory);
                foreach (var storedFile in storedFiles)
                {
                    // Directory.GetFiles returns full paths when given a full directory, and
                    // Path.Combine returns the second argument unchanged when it is rooted.
                    var filePath = Path.Combine(directory, storedFile);
                    try
                    {
                        File.Delete(filePath);
                    }
                    catch (FileNotFoundException)
                    {
                    }
                }

                this.timingInfoCache.Clear();
            }
        }

        /// <summary>
        /// Deletes the oldest timing information.
        /// </summary>
        private void DeleteOldestTimingInformation()
        {
            var directory = this.schedulerConfiguration.TimingInformationStorageDirectory;
            if (!Directory.Exists(directory))
            {
                return;
            }

            var storedFiles = Directory.GetFiles(directory);
            // Starting from the current time means only files last accessed before now count. If
            // none qualify, oldestFile stays empty and the lookups below run on an empty path.
            var oldestAccessTime = DateTime.Now;
            var oldestFile = string.Empty;

            foreach (var storedFile in storedFiles)
            {
                var filePath = Path.Combine(directory, storedFile);

                // Last access time depends on the file system updating it; where that is turned
                // off, this approximates the oldest write rather than the least recently used
                // entry.
                var lastAccessTime = File.GetLastAccessTime(filePath);
                
                if (lastAccessTime >= oldestAccessTime)
                {
                    continue;
                }

                oldestAccessTime = lastAccessTime;
                oldestFile = filePath;
            }

            var oldestFilename = TimingInformationStore.GetMethodName(oldestFile);

            string oldestMethodHash;
            try
            {
                oldestMethodHash = TimingInformationStore.GetMethodHash(oldestFile);
            }
            catch (XmlException)
            {
                // A file that cannot be parsed has no readable hash, so it is removed directly.
                File.Delete(oldestFile);
                return;
            }

            // The method hash is read from the file contents, so the deletion matches this exact
            // file even when other files share its name pattern.
            this.DeleteTimingInformation(oldestFilename, oldestMethodHash);
        }

        /// <summary>
        /// Gets the stored timing information count.
        /// </summary>
        /// <value>
        /// The stored timing information count.
        /// </value>
        public int StoredTimingInformationCount
        {
            get
            {
                var directory = this.schedulerConfiguration.TimingInformationStorageDirectory;
                if (!Directory.Exists(directory))
                {
                    return 0;
                }

                var storedFiles = Directory.GetFiles(directory);
                return storedFiles != null ? storedFiles.Length : 0;
            }
        }

        /// <summary>
        /// Tries to find a file containing the sample identified by <paramref name="methodName" /> and <paramref name="methodHash" />.
        /// </summary>
        /// <param name="methodName">Name of the sample's main method.</param>
        /// <param name="methodHash">The method hash.</param>
        /// <param name="filepath">Empty if not found, otherwise filepath for searched file.</param>
        /// <returns>true, if file exists, otherwise false</returns>
        private bool TryFindFile(string methodName, string methodHash, out string filepath)
        {
            var returnValue = false;
            var file = string.Empty;
            var directory = this.schedulerConfiguration.TimingInformationStorageDirectory;
            var pattern = GetFileName(methodName);
            // The file name is the method name plus ".timing" and is used as a search pattern, so
            // wildcard characters in a method name would match other files.
            var files = Directory.GetFiles(directory, pattern);
            if (files != null && files.Length > 0)
            {
                foreach (var item in files)
                {
                    // Each candidate file is opened and parsed to read its hash; a file that
                    // cannot be parsed raises an XmlException to the caller.
                    var hash = GetMethodHash(item);
                    if (hash == methodHash)
                    {
                        file = item;
                        returnValue = true;
                        break;
                    }
                }
            }

            filepath = file;
            return returnValue;
        }

        /// <summary>
        /// Tries to find a file containing the sample named with <paramref name="methodName" />.
        /// </summary>
        /// <param name="methodName">Name of the sample method.</param>
        /// <param name="filepath">Empty if not found, otherwise filepath for searched file.</param>
        /// <returns>true, if file exists, otherwise false</returns>
        private bool TryFindFile(string methodName, out string filepath)
        {
            var returnValue = false;
            var file = string.Empty;
            var directory = this.schedulerConfiguration.TimingInformationStorageDirectory;
            var pattern = GetFileName(methodName);
            var files = Directory.GetFiles(directory, pattern);
            if (files != null && files.Length > 0)
            {
                file = files[0];
                returnValue = true;
            }

            filepath = file;
            return returnValue;
        }

        /// <summary>
        /// Gets the hash of the  main method defined in the sample.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>The hash</returns>
        private static string GetMethodHash(string filePath)
        {
            // Stays empty if the decorator finds no hash, and then will match no non-empty
            // requested hash.
            var methodHash = string.Empty;
            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (var xmlReader = System.Xml.XmlReader.Create(fileStream))
                {
                    try
                    {
                        methodHash = SampleTimingInformationDecorator.GetMethodHash(xmlReader);
                    }
                    finally
                    {
                        xmlReader.Close();
                        fileStream.Close();
                    }
                }
            }

            return methodHash;
        }

        /// <summary>
        /// Creates the filepath for the specified method
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <returns>the created filepath</returns>
        private string GetFilePath(string methodName)
        {
            var directory = this.schedulerConfiguration.TimingInformationStorageDirectory;
            var file = GetFileName(methodName);
            return Path.Combine(directory, file);
        }

        /// <summary>
        /// Gets the method name from the specified filepath. Removes path and extension
        /// </summary>
        /// <param name="fileName">Filepath</param>
        /// <returns>The sample's main method name</returns>
        private static string GetMethodName(string fileName)
        {
            return Path.GetFileNameWithoutExtension(fileName);
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <returns>The filename</returns>
        private static string GetFileName(string methodName)
        {
            return methodName + ".timing";
        }

        /// <summary>
        /// Adds the timing information. If already existing the data is updated
        /// </summary>
        /// <param name="methodHash">The method hash.</param>
        /// <param name="timingInformation">The timing information.</param>
        private void AddOrUpdateCache(string methodHash, ISampleTimingInformation timingInformation)
        {
            // FinishUp blocks are removed from the passed object itself, not from a copy, before
            // caching. The check for FinishUp in the loop below therefore never finds one.
            var stopAction = timingInformation.ActionBlocks.FirstOrDefault(actionblock => actionblock.Type == ActionBlockType.FinishUp);
            if (stopAction != null)
            {
                timingInformation.ActionBlocks.Remove(stopAction);
            }

            // For a known hash the cached object is patched in place and only blocks that already
            // exist there are updated; new blocks in timingInformation are ignored.
            if (this.timingInfoCache.ContainsKey(methodHash))
            {
                var oldInformation = this.timingInfoCache[methodHash];

                foreach (ActionBlockTimingInfoEntity actionBlockInfo in timingInformation.ActionBlocks)
                {
                    if (actionBlockInfo.Type == ActionBlockType.FinishUp)
                    {
                        continue;
                    }

                    var id = actionBlockInfo.Id;
                    var type = actionBlockInfo.Type;
                    var oldActionBlock = oldInformation.ActionBlocks.FirstOrDefault(actionBlock => actionBlock.Id == id && actionBlock.Type == type);

                    if (oldActionBlock != null)
                    {
                        oldActionBlock.StartTime = actionBlockInfo.StartTime;
                        oldActionBlock.Duration = actionBlockInfo.Duration;
                    }
                }
            }
            else
            {
                // The passed object is stored by reference, so later changes made by the caller
                // show up in cached reads.
                this.timingInfoCache.Add(methodHash, timingInformation);
            }
        }

        /// <summary>
        /// Removes the entry with key <paramref name="methodHash"/> from the timing cache.
        /// </summary>
        /// <param name="methodHash">The method hash.</param>
        private void RemoveFromCache(string methodHash)
        {
            if (this.timingInfoCache.ContainsKey(methodHash))
            {
                this.timingInfoCache.Remove(methodHash);
            }
        }
    }
}
