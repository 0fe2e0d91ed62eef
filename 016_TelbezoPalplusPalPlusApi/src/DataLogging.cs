using System;
using System.IO;
using System.Text;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// A data logging subscription: which topic a subscriber wants and the endpoint that receives it.
    /// </summary>
    public class StatusSubscriptionData
    {
        public StatusSubscriptionData(DataLoggerEndpoint subscriberEndpoint, SubscriptionTopics topic = SubscriptionTopics.AxisPositions)
        {
            if (subscriberEndpoint == null)
                throw new ArgumentNullException("subscriberEndpoint");

            SubscriberEndpoint = subscriberEndpoint;
            Topic = topic;
        }

        public DataLoggerEndpoint SubscriberEndpoint { get; private set; }

        public SubscriptionTopics Topic { get; private set; }
    }

    /// <summary>
    /// Where data logging packets of a subscription are delivered.
    /// </summary>
    public abstract class DataLoggerEndpoint
    {
        /// <summary>
        /// Creates an endpoint in this process that hands every packet to <paramref name="handler"/>;
        /// with <paramref name="asynchronous"/> the handler runs on the thread pool instead of the receiving thread.
        /// </summary>
        public static LocalDataLoggerEndpoint CreateLocal(Action<object> handler, bool asynchronous = false)
        {
            return new LocalDataLoggerEndpoint(handler, asynchronous);
        }
    }

    /// <summary>
    /// A data logging endpoint in this process.
    /// </summary>
    public class LocalDataLoggerEndpoint : DataLoggerEndpoint
    {
        private readonly Action<object> handler;
        private readonly bool asynchronous;

        internal LocalDataLoggerEndpoint(Action<object> handler, bool asynchronous)
        {
            if (handler == null)
                throw new ArgumentNullException("handler");

            this.handler = handler;
            this.asynchronous = asynchronous;
        }

        public void NotifyStatusUpdate(object data)
        {
            if (asynchronous)
                ThreadPool.QueueUserWorkItem(state => handler(state), data);
            else
                handler(data);
        }
    }

    /// <summary>
    /// One value of a machine object parameter sent on a data logging topic.
    /// </summary>
    public class DataLoggingPacket
    {
        public Guid ObjectId { get; set; }

        public string ParameterName { get; set; }

        public object Data { get; set; }

        public SubscriptionTopics Topic { get; set; }

        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// True if the packet names the object and parameter its value belongs to.
        /// </summary>
        public bool IsValid
        {
            get { return ObjectId != Guid.Empty && !string.IsNullOrEmpty(ParameterName); }
        }

        public override string ToString()
        {
            return string.Format("{0}.{1}={2} at {3:o}", ObjectId, ParameterName, Data, TimeStamp);
        }
    }

    /// <summary>
    /// Reads the binary form of data logging packets that the UDP and TCP status channels carry:
    /// on TCP each packet is preceded by its length (Int32, little endian); a packet holds the object id
    /// (16 bytes), the topic (Int32), the time stamp (Int64 ticks), the parameter name (length-prefixed UTF-8)
    /// and the value as a type code (the <see cref="TypeCode"/> byte) followed by the value.
    /// </summary>
    internal static class DataLoggingPacketHelper
    {
        public static DataLoggingPacket ToDataLoggingPacket(byte[] statusUpdate)
        {
            if (statusUpdate == null)
                throw new ArgumentNullException("statusUpdate");

            try
            {
                using (var reader = new BinaryReader(new MemoryStream(statusUpdate), Encoding.UTF8))
                {
                    var packet = new DataLoggingPacket
                    {
                        ObjectId = new Guid(reader.ReadBytes(16)),
                        Topic = (SubscriptionTopics)reader.ReadInt32(),
                        TimeStamp = new DateTime(reader.ReadInt64()),
                        ParameterName = reader.ReadString()
                    };

                    switch ((TypeCode)reader.ReadByte())
                    {
                        case TypeCode.Boolean: packet.Data = reader.ReadBoolean(); break;
                        case TypeCode.Int32: packet.Data = reader.ReadInt32(); break;
                        case TypeCode.Single: packet.Data = reader.ReadSingle(); break;
                        case TypeCode.Double: packet.Data = reader.ReadDouble(); break;
                        case TypeCode.String: packet.Data = reader.ReadString(); break;
                        case TypeCode.DateTime: packet.Data = new DateTime(reader.ReadInt64()); break;
                        default: throw new PalOperationFailedException("Unsupported data logging value type.");
                    }

                    return packet;
                }
            }
            catch (Exception ex) when (ex is EndOfStreamException || ex is ArgumentException)
            {
                throw new PalOperationFailedException("Invalid data logging packet.", ex);
            }
        }

        public static void ReadNextDataPacket(Stream stream, out byte[] data)
        {
            data = ReadExactly(stream, BitConverter.ToInt32(ReadExactly(stream, 4), 0));
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                    throw new IOException("The status channel was closed.");
                read += n;
            }
            return buffer;
        }
    }
}
