/*
 * Blocking in-memory pipe between a producer thread that calls Write and a consumer thread that
 * calls Read, built on one fixed-size byte array guarded by a lock on that array. The writer
 * appends at _bufferEnd until the array is full and then waits on _writeEvent. The reader copies
 * from _bufferOffset and, once it has consumed everything, rewinds both indices to zero and
 * signals _writeEvent. _readEvent wakes the reader when data arrives or the stream closes. Close
 * marks end of stream and wakes both sides; seeking, length and position are not supported.
 */
using System;
using System.IO;
using System.Threading;

namespace Sysalin.Utils
{
    class Thread2ThreadStream : Stream
	{
		/// <summary>
		/// Valid data is the range from _bufferOffset up to _bufferEnd; space is reused only after
		/// the reader empties the array and resets both indices to 0.
		/// </summary>
		byte[] _buffer;
		int _bufferOffset;
		int _bufferEnd;
		ManualResetEvent _readEvent;
		ManualResetEvent _writeEvent;
		/// <summary>
		/// Set only by Close; once true, Write throws and Read returns 0 after the remaining bytes
		/// are drained.
		/// </summary>
		bool _eof;
        /// <summary>
        /// Milliseconds passed to WaitOne, so with 30000 a side blocked for 30 seconds gives up
        /// with TimeoutException.
        /// </summary>
        int _readTimeout = 30000;
        int _writeTimeout = 30000;

		public Thread2ThreadStream(int bufferSize)
		{
			_eof = false;
			_buffer = new byte[bufferSize];
			_readEvent = new ManualResetEvent(false);
			_writeEvent = new ManualResetEvent(false);
		}

		public override bool CanTimeout
		{
			get
			{
				return true;
			}
		}

        public override int ReadTimeout
        {
            get { return _readTimeout; }
            set { _readTimeout = value; }
        }

        public override int WriteTimeout
        {
            get { return _writeTimeout; }
            set { _writeTimeout = value; }
        }

		public override bool CanRead
		{
			get
			{
				return true;
			}
		}

		public override bool CanSeek
		{
			get
			{
				return false;
			}
		}

		public override bool CanWrite
		{
			get
			{
				return true;
			}
		}
		
		public override void Flush()
		{
		}

		public override long Length
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public override long Position
		{
			get
			{
				throw new NotSupportedException();
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Returns as soon as one pass copies some bytes, so the result may be less than count;
		/// with 5 bytes buffered and count 8 it returns 5 without waiting for more. It blocks only
		/// while the buffer is empty and the stream is open, and returns 0 once the stream is
		/// closed and empty.
		/// </summary>
		public override int Read(byte[] buffer, int offset, int count)
		{
			int readCount, orig = offset;

			do
			{
			    lock (_buffer)
			    {
			        readCount = _bufferEnd - _bufferOffset;
					
			        if (readCount > 0)
			        {
			            if (readCount > count) readCount = count;

			            Buffer.BlockCopy(_buffer, _bufferOffset, buffer, offset, readCount);

			            count -= readCount;
			            offset += readCount;
			            _bufferOffset += readCount;
			        }
			        else if (! _eof)
			        {
			            // Rewinding here, under the lock and only when empty, frees the whole
			            // array for the writer; resetting _readEvent before waking the writer
			            // keeps an old signal from ending the next wait early.
			            _bufferOffset = _bufferEnd = 0;
			            _readEvent.Reset();
			            _writeEvent.Set();
			        }
					
                    else break;
				}

                // Waits outside the lock so the writer can take it; after Close the event stays
                // set, so the loop re-checks and exits with 0.
                if (readCount == 0 && ! _eof)
                    if (! _readEvent.WaitOne(_readTimeout)) throw new TimeoutException();
			} while (readCount == 0);

			return (offset - orig);
		}
		
		/// <summary>
		/// Blocks until all of count is copied, waking the reader whenever data is buffered.
		/// Throws ObjectDisposedException after Close and TimeoutException if the reader does not
		/// drain in time.
		/// </summary>
		public override void Write(byte[] buffer, int offset, int count)
		{
			int writeCount;

			do
			{
                // Checked on each pass, so a Close while the writer is blocked makes its next pass
                // throw.
                if (_eof)
                    throw new ObjectDisposedException("Stream is closed.");

                lock (_buffer)
				{
					writeCount = _buffer.Length - _bufferEnd;

					if (writeCount > 0)
					{
						if (writeCount > count) writeCount = count;
						Buffer.BlockCopy(buffer, offset, _buffer, _bufferEnd, writeCount);
						_bufferEnd += writeCount;
						offset += writeCount;
						count -= writeCount;
						_readEvent.Set();
					}
					else
					{
						// Buffer full: reset before waiting so only the reader's rewind or Close
						// releases the writer, and set _readEvent in case the reader is still
						// waiting.
						_writeEvent.Reset();
						_readEvent.Set();
					}
				}
				
				// With a 4-byte buffer and a 10-byte write, this wait happens after the first 4
				// bytes and again after the next 4, each time until the reader drains the array;
				// the last 2 bytes then go in without waiting.
				if (writeCount == 0) if (! _writeEvent.WaitOne(_writeTimeout)) throw new TimeoutException();

            } while (count > 0);

		}
		
		public override void Close()
		{
			// Both events are left set, because neither Read nor Write resets them once _eof is
			// true, so every later wait on either side returns at once.
			_eof = true;
			_writeEvent.Set();
			_readEvent.Set();
		}

		public override long Seek( long offset, SeekOrigin origin )
		{
			throw new NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}
	}
}
