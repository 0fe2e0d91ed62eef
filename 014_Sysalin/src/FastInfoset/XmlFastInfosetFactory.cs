/*
 * Hands out Fast Infoset XML readers and writers and reuses instances kept in two stacks owned by
 * the factory. Each overload gets an instance from the parameterless CreateReader or CreateWriter
 * and then calls its Init with the given stream, settings and compression. The filename overloads
 * open the file first. ReturnReader and ReturnWriter set Vocabulary to null, call Clear and push
 * the instance back, keeping at most 64 of each kind. New instances are constructed with a
 * reference to this factory.
 */
using Sysalin.FastInfoset;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Sysalin.FastInfoset
{
    public class XmlFastInfosetFactory
    {
        /// <summary>
        /// Idle readers waiting for reuse; pushes and pops happen while holding a lock on this
        /// stack.
        /// </summary>
        private readonly Stack<XmlFastInfosetReader> _readerPool = new Stack<XmlFastInfosetReader>();
        private readonly Stack<XmlFastInfosetWriter> _writerPool = new Stack<XmlFastInfosetWriter>();

        public XmlFastInfosetFactory()
        {
        }

        public XmlFastInfosetReader CreateReader()
        {
            // Count is checked twice. The check outside the lock skips locking when the pool looks
            // empty, and the check inside it stops Pop from running on a stack that another thread
            // has just emptied.
            if (_readerPool.Count > 0)
            {
                lock (_readerPool)
                {
                    if (_readerPool.Count > 0) return _readerPool.Pop();
                }
            }

            // With nothing pooled, a new reader is built and returned without Init having been
            // called.
            return new XmlFastInfosetReader(this);
        }

        public XmlFastInfosetReader CreateReader(Stream stream)
        {
            XmlFastInfosetReader reader = CreateReader();
            reader.Init(stream);
            return reader;
        }

        public XmlFastInfosetReader CreateReader(string filename)
        {
            XmlFastInfosetReader reader = CreateReader();
            // The file is opened read-only and other readers may still open it; the open stream is
            // passed to the reader's Init.
            reader.Init(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read));
            return reader;
        }

        public XmlFastInfosetReader CreateReader(Stream stream, XmlReaderSettings settings)
        {
            XmlFastInfosetReader reader = CreateReader();
            reader.Init(stream, settings);
            return reader;
        }

        public XmlFastInfosetReader CreateReader(string filename, XmlReaderSettings settings)
        {
            XmlFastInfosetReader reader = CreateReader();
            reader.Init(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read), settings);
            return reader;
        }

        public XmlFastInfosetReader CreateReader(Stream stream, FastInfosetCompression compression)
        {
            XmlFastInfosetReader reader = CreateReader();
            reader.Init(stream, compression);
            return reader;
        }

        public XmlFastInfosetReader CreateReader(string filename, FastInfosetCompression compression)
        {
            XmlFastInfosetReader reader = CreateReader();
            reader.Init(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read), compression);
            return reader;
        }

        public XmlFastInfosetReader CreateReader(Stream stream, XmlReaderSettings settings, FastInfosetCompression compression)
        {
            XmlFastInfosetReader reader = CreateReader();
            reader.Init(stream, settings, compression);
            return reader;
        }

        public XmlFastInfosetReader CreateReader(string filename, XmlReaderSettings settings, FastInfosetCompression compression)
        {
            XmlFastInfosetReader reader = CreateReader();
            reader.Init(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read), settings, compression);
            return reader;
        }

        public XmlFastInfosetWriter CreateWriter()
        {
            if (_writerPool.Count > 0)
            {
                lock (_writerPool)
                {
                    if (_writerPool.Count > 0) return _writerPool.Pop();
                }
            }

            // As with readers, a new writer comes back without Init having been called.
            return new XmlFastInfosetWriter(this);
        }

        public XmlFastInfosetWriter CreateWriter(Stream stream)
        {
            XmlFastInfosetWriter writer = CreateWriter();
            writer.Init(stream);
            return writer;
        }

        public XmlFastInfosetWriter CreateWriter(string filename)
        {
            XmlFastInfosetWriter writer = CreateWriter();
            // FileMode.Create creates the file or cuts an existing file to zero length.
            writer.Init(File.Open(filename, FileMode.Create));
            return writer;
        }

        public XmlFastInfosetWriter CreateWriter(Stream stream, XmlWriterSettings settings)
        {
            XmlFastInfosetWriter writer = CreateWriter();
            writer.Init(stream, settings);
            return writer;
        }

        public XmlFastInfosetWriter CreateWriter(string filename, XmlWriterSettings settings)
        {
            XmlFastInfosetWriter writer = CreateWriter();
            writer.Init(File.Open(filename, FileMode.Create), settings);
            return writer;
        }

        public XmlFastInfosetWriter CreateWriter(Stream stream, FastInfosetCompression compression, int compressionLevel)
        {
            XmlFastInfosetWriter writer = CreateWriter();
            writer.Init(stream, compression, compressionLevel);
            return writer;
        }

        public XmlFastInfosetWriter CreateWriter(Stream stream, XmlWriterSettings settings, FastInfosetCompression compression, int compressionLevel)
        {
            XmlFastInfosetWriter writer = CreateWriter();
            writer.Init(stream, settings, compression, compressionLevel);
            return writer;
        }

        public XmlFastInfosetWriter CreateWriter(string filename, FastInfosetCompression compression, int compressionLevel)
        {
            XmlFastInfosetWriter writer = CreateWriter();
            Stream stream = File.Open(filename, FileMode.Create);
            // If Init throws, the newly opened file stream is closed before the exception is
            // rethrown, so the file handle is not left open.
            try
            {
                writer.Init(stream, compression, compressionLevel);
            }
            catch
            {
                stream.Close();
                throw;
            }
            return writer;
        }

        public XmlFastInfosetWriter CreateWriter(string filename, XmlWriterSettings settings, FastInfosetCompression compression, int compressionLevel)
        {
            XmlFastInfosetWriter writer = CreateWriter();

            Stream stream = File.Open(filename, FileMode.Create);
            try
            {
                writer.Init(stream, settings, compression, compressionLevel);
            }
            catch
            {
                stream.Close();
                throw;
            }

            return writer;
        }

        internal void ReturnWriter(XmlFastInfosetWriter writer)
        {
            // Once 64 writers are pooled, any further returned writers are not kept, and the
            // garbage collector reclaims them.
            if (_writerPool.Count < 64)
            {
                lock (_writerPool)
                {
                    if (_writerPool.Count < 64)
                    {
                        // The reset happens inside the lock, before the writer becomes reachable
                        // through the stack by another CreateWriter call.
                        writer.Vocabulary = null;
                        writer.Clear();
                        _writerPool.Push(writer);
                    }
                }
            }
        }

        internal void ReturnReader(XmlFastInfosetReader reader)
        {
            // Any exception raised while resetting or pushing is swallowed, so a return never
            // fails, and a reader whose reset threw is not pooled.
            try
            {
                if (_readerPool.Count < 64)
                {
                    lock (_readerPool)
                    {
                        if (_readerPool.Count < 64)
                        {
                            reader.Vocabulary = null;
                            reader.Clear();
                            _readerPool.Push(reader);
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
