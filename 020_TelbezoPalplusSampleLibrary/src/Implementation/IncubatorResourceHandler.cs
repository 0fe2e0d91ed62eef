using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using NLog;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// Provides access to Incubator resources through way of Caches
    /// Methods provide reservation of free places, check of rsveration etc.
    /// </summary>
    public class IncubatorResourceHandler
    {
        /// <summary>
        /// A single shared instance holds all reservations, so every caller sees the same places.
        /// </summary>
        private static readonly IncubatorResourceHandler instance = new IncubatorResourceHandler();

        /// <summary>
        /// Maps incubator object id to its position count; positions are numbered from 1 to that
        /// count.
        /// </summary>
        private readonly IDictionary<Guid, int> availableIncubators = new Dictionary<Guid, int>();
        /// <summary>
        /// Reservations are searched linearly; a place is reserved exactly when a Place with
        /// matching incubator and position is in this list.
        /// </summary>
        private readonly IList<Place> reservedPositions = new List<Place>();

        private bool initialized;

        /// <summary>
        /// Get Singelton Instance
        /// </summary>
        /// <returns></returns>
        public static IncubatorResourceHandler Instance()
        {
            return instance;
        }

        /// <summary>
        /// Must be initialized before used to provide PalPlus Provit is running check
        /// Fills internal structures to manage free Incubator places
        /// </summary>
        /// <param name="incubators">current configuration of all Incubators in Palplus configuration</param>
        public void Initialize(IEnumerable<IMachineObjectData> incubators)
        {
            // A second call is ignored even with a different configuration; call Reset first to
            // reload.
            if (initialized)
                return;

            foreach (var incubator in incubators)
            {
                // An incubator in error aborts initialization partway; incubators added before it
                // stay, but initialized stays false.
                if (incubator.HasError)
                    throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Error while reading from Incubator '{0}'", incubator.Name));

                IParameter positioncount = MachineObjectHelper.GetParameterAndThrowExceptionIfNotAvailable("PositionCount", incubator);
                // Add throws on a duplicate object id, so each incubator may appear only once.
                availableIncubators.Add(incubator.ObjectId, (int)positioncount.Value);
            }
            initialized = true;
        }

        /// <summary>
        /// Reserves next free place for given clientId and sampleId
        /// </summary>
        /// <param name="incubatorObjectId"></param>
        /// <param name="clientId"></param>
        /// <param name="sampleId"></param>
        /// <returns>Returns the position that has been reserved but might throw an PalOperationFailedException if the incubator is full</returns>
        public int ReservePlace(Guid incubatorObjectId, String clientId, String sampleId)
        {
            if (String.IsNullOrEmpty(clientId))
                throw new ArgumentNullException("clientId");
            if (String.IsNullOrEmpty(sampleId))
                throw new ArgumentNullException("sampleId");
            if (!initialized)
                throw new InvalidOperationException("Object must be Initialized before first use");
            if (!availableIncubators.ContainsKey(incubatorObjectId))
                throw new PalOperationFailedException("Passed ObjectID is not of an Incubator");

            if (NumberOfFreePlaces(incubatorObjectId) == 0)
                throw new PalOperationFailedException("No space left in this incubator: Call NumberOfFreePlaces() before reserving");

            // Takes the lowest free position, so freed places are reused before higher ones.
            for (int i = 1; i <= availableIncubators[incubatorObjectId]; i++)
            {
                if (IsPlaceReserved(incubatorObjectId, i) == false)
                {
                    reservedPositions.Add(new Place(incubatorObjectId, clientId, sampleId, i));
                    return i;
                }
            }
            // this must never be reached but the compiler wants to have it here
            throw new PalOperationFailedException("No space left in this incubator: Call NumberOfFreePlaces() before reserving");
        }

        /// <summary>
        /// Frees the given place
        /// </summary>
        /// <param name="incubatorObjectId"></param>
        /// <param name="position"></param>
        public void FreePlace(Guid incubatorObjectId, int position)
        {
            if (position < 1)
                throw new ArgumentOutOfRangeException("position");
            if (!availableIncubators.ContainsKey(incubatorObjectId))
                throw new PalOperationFailedException("Passed ObjectID is not of an Incubator");
            // Freeing a place that is not reserved throws rather than being ignored.
            if (IsPlaceReserved(incubatorObjectId, position) == false)
                throw new PalOperationFailedException("Given position was not reserved: Call IsPlaceReserved() first");

            // Unlike ReservePlace and NumberOfFreePlaces, this and IsPlaceReserved do not check
            // initialized; on an empty map they fail on the incubator check instead.
            Place element = reservedPositions.FirstOrDefault(p => p.ObjectId == incubatorObjectId && p.Position == position);
            reservedPositions.Remove(element);
        }

        /// <summary>
        /// Frees all places for given clientID and sampleId
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="sampleId"></param>
        public void FreeAllPlaces(String clientId, String sampleId)
        {
            if (String.IsNullOrEmpty(clientId))
                throw new ArgumentNullException("clientId");
            if (String.IsNullOrEmpty(sampleId))
                throw new ArgumentNullException("sampleId");

            // ToList takes a snapshot first, because removing from the list while enumerating the
            // live query would throw.
            IEnumerable<Place> toBeRemoved = reservedPositions.Where(p => p.ClientId == clientId && p.SampleId == sampleId).ToList();
            // Clients and samples with no reservations leave the list unchanged.
            foreach (Place p in toBeRemoved)
            {
                reservedPositions.Remove(p);
            }
        }

        /// <summary>
        /// Read number of free places for one specific incubator
        /// </summary>
        /// <param name="incubatorObjectId"></param>
        /// <returns></returns>
        /// <exception cref="PalOperationFailedException">Might happen if Incubator is not know</exception>
        public int NumberOfFreePlaces(Guid incubatorObjectId)
        {
            if (!initialized)
                throw new InvalidOperationException("Object must be Initialized before first use");
            if (!availableIncubators.ContainsKey(incubatorObjectId))
                throw new PalOperationFailedException("Passed ObjectID is not of an Incubator");

            // number of places - reserved positions
            return availableIncubators[incubatorObjectId] - reservedPositions.Count(p => p.ObjectId == incubatorObjectId);
        }

        /// <summary>
        /// Get total number of places of one specific incubator
        /// </summary>
        /// <param name="incubatorObjectId"></param>
        /// <returns></returns>
        /// <exception cref="PalOperationFailedException">Might happen if Incubator is not know</exception>
        public int NumberOfTotalPlaces(Guid incubatorObjectId)
        {
            if (!initialized)
                throw new InvalidOperationException("Object must be Initialized before first use");
            if (!availableIncubators.ContainsKey(incubatorObjectId))
                throw new PalOperationFailedException("Passed ObjectID is not of an Incubator");

            return availableIncubators[incubatorObjectId];
        }

        /// <summary>
        /// Tests if a given position is already reserved
        /// </summary>
        /// <param name="incubatorObjectId"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool IsPlaceReserved(Guid incubatorObjectId, int position)
        {
            if (position < 1)
                throw new ArgumentOutOfRangeException("position");

            if (!availableIncubators.ContainsKey(incubatorObjectId))
                throw new PalOperationFailedException("Passed ObjectID is not of an Incubator");

            // A position beyond the incubator's count is not rejected; it simply reports as not
            // reserved.
            return !(reservedPositions.FirstOrDefault(p => p.ObjectId == incubatorObjectId && p.Position == position) == null);
        }

        /// <summary>
        /// used in incubate and retrieve command to be synchronous with movements of the voyager during same call
        /// </summary>
        /// <returns></returns>
        public int GetReservedPosition(Guid incubatorObjectId)
        {
            // Returns the first reservation of this incubator in reservation order, whichever
            // client or sample made it.
            Place position = reservedPositions.FirstOrDefault(p => (p.ObjectId == incubatorObjectId));
            if (position == null)
                throw new PalOperationFailedException("Vial unknown");

            return position.Position;
        }

        public void Reset()
        {
            // Clears everything, so Initialize must be called again before further use.
            initialized = false;
            reservedPositions.Clear();
            availableIncubators.Clear();
        }
    }

    /// <summary>
    /// Helper Class to keep track of reservations
    /// </summary>
    internal class Place : IComparable
    {
        public Guid ObjectId { get; private set; }
        public String ClientId { get; set; }
        public String SampleId { get; set; }
        public int Position { get; private set; }

        public Place(Guid objectId, String clientId, String sampleId, int position)
        {
            if (String.IsNullOrEmpty(clientId))
                throw new ArgumentNullException("clientId");
            if (String.IsNullOrEmpty(sampleId))
                throw new ArgumentNullException("sampleId");
            if (position < 1)
                throw new ArgumentOutOfRangeException("position");

            ObjectId = objectId;
            ClientId = clientId;
            SampleId = sampleId;
            Position = position;
        }

        /// <summary>
        /// required to find element in collection
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(Object obj)
        {
            // Two places compare equal only by incubator and position; client and sample are
            // ignored.
            Place that = obj as Place;
            if (that == null)
                throw new ArgumentException("obj is not a Place");

            if (ObjectId == that.ObjectId && Position == that.Position)
                return 0;

            // Unequal places always return -1, so this gives no ordering and suits only equality
            // checks.
            return -1;
        }

        /// <summary>
        /// https://msdn.microsoft.com/en-us/library/system.object.gethashcode(v=vs.110).aspx
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hash uses the same fields as CompareTo, so places equal there hash alike.
            return ObjectId.GetHashCode() + Position.GetHashCode();
        }
    }
}
