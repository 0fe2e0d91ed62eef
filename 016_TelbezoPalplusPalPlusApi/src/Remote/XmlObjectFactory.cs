/*
 * Converts the API's internal data objects into the generated web-service XML types: robot
 * resource flags, parameter fragments, activities, machine objects with their parameters, children
 * and teach points, object references, status messages and system settings. CreateActivity and
 * CreateMachineObject both pass their parameter lists through GetParameters, which chooses an XML
 * parameter type from each parameter's declared value type. Machine object children and
 * reference-valued parameters both go through CreateMachineObjectReference, so they are encoded
 * the same way. The class holds no state and each call builds fresh XML objects, so the methods
 * can be called in any order. Teach points are always labelled "m", while vector and cuboid
 * parameters are converted out of SI and carry their own unit symbol.
 */
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using RobotResources = Telbezo.Palplus.PalPlusApi.PalPlusWebservice.RobotResources;
using ParameterFragment = Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment;
using Vector = Telbezo.Palplus.PalPlusApi.PalPlusWebservice.Vector;
using Cuboid = Telbezo.Palplus.PalPlusApi.PalPlusWebservice.Cuboid;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Handles the creation of XML objects out of dto objects
	/// </summary>
	internal static class XmlObjectFactory
	{
		/// <summary>
		///   Converts the dto enumeration to the matching xml enumeration.
		/// </summary>
		/// <param name = "resource">Enumeration to convert.</param>
		/// <returns>Converted enumeration to send as an xml object.</returns>
		public static RobotResources ToRobotResources(Base.RobotResources resource)
		{
			// Starts with no flags set and tests each dto flag on its own, mapping it by name
			// rather than by numeric value, so the two enums need not share bit values. Only these
			// four flags are carried over; any other bit in the input is dropped. For example,
			// LeftHead plus TerminalStop in the dto gives LeftHead plus TerminalStop in the XML
			// value.
			RobotResources resources = 0;

			if ((resource & Base.RobotResources.LeftHead) == Base.RobotResources.LeftHead)
			{
				resources |= RobotResources.LeftHead;
			}
			if ((resource & Base.RobotResources.RightHead) == Base.RobotResources.RightHead)
			{
				resources |= RobotResources.RightHead;
			}
			if ((resource & Base.RobotResources.Maintenance) == Base.RobotResources.Maintenance)
			{
				resources |= RobotResources.Maintenance;
			}
			if ((resource & Base.RobotResources.TerminalStop) == Base.RobotResources.TerminalStop)
			{
				resources |= RobotResources.TerminalStop;
			}

			return resources;
		}


		/// <summary>
		///   Converts the dto enumeration to the matching xml enumeration.
		/// </summary>
        /// <param name="parameterFragment">Enumeration to convert.</param>
		/// <returns>Converted enumeration to send as an xml object.</returns>
        public static ParameterFragment ToParameterFragment(Base.ParameterFramework.ParameterFragment parameterFragment)
		{
            // Uses the same flag-by-flag mapping as ToRobotResources. Only HardwareRead and
            // MemoryRead are carried over, and any other bits of the input are lost.
            ParameterFragment fragment = 0;

            if ((parameterFragment & Base.ParameterFramework.ParameterFragment.HardwareRead) ==
                Base.ParameterFramework.ParameterFragment.HardwareRead)
			{
                fragment |= ParameterFragment.HardwareRead;
			}
            if ((parameterFragment & Base.ParameterFramework.ParameterFragment.MemoryRead) ==
                Base.ParameterFramework.ParameterFragment.MemoryRead)
			{
                fragment |= ParameterFragment.MemoryRead;
			}

            return fragment;
		}

		/// <summary>
		/// Creates the xml activity.
		/// </summary>
		/// <param name="activityData">The activity data.</param>
		/// <returns>xml activity</returns>
		public static ActivityType CreateActivity(IActivityData activityData)
		{
			ActivityType activity = new ActivityType();
			activity.activityName = activityData.ActivityName;
			activity.Parameters = new ActivityTypeParameters();
			// The parameter list goes through the same type-based conversion that machine objects
			// use.
			activity.Parameters.Items = GetParameters(activityData.Parameters);
			return activity;
		}

		/// <summary>
		/// Creates the xml machineObject.
		/// </summary>
		/// <param name="machineObjectData">The machineObject data.</param>
		/// <returns>xml machine object</returns>
		public static MachineObjectType CreateMachineObject(IMachineObjectData machineObjectData)
		{
			MachineObjectType xmlMachineObject = new MachineObjectType();
			xmlMachineObject.name = machineObjectData.Name;
			xmlMachineObject.descriptionName = machineObjectData.DescriptionName;
			// The object id is sent in its string form.
			xmlMachineObject.objectId = machineObjectData.ObjectId.ToString();
			xmlMachineObject.Parameters = new MachineObjectTypeParameters();
			xmlMachineObject.Parameters.Items = GetParameters(machineObjectData.Parameters);

			// Each child is converted with CreateMachineObjectReference, so children follow the
			// same object, capability and description rules as reference-valued parameters.
			List<ReferenceType> childrenList = new List<ReferenceType>();
			foreach (MachineObjectReference child in machineObjectData.Children)
			{
				ReferenceType reference = CreateMachineObjectReference(child);
				childrenList.Add(reference);
			}
			xmlMachineObject.Children = childrenList.ToArray();

            // Left-head teach points go into TeachPoints and right-head ones into
            // TeachPointsRightHead. When GetTeachPoints returns null, the field is left unset
            // rather than becoming an empty array.
            IEnumerable<Base.Mathematics.Vector> teachPoints = machineObjectData.GetTeachPoints(Base.RobotResources.LeftHead);
		    if (teachPoints != null)
		    {
                List<Vector> points = new List<Vector>();
                foreach (Base.Mathematics.Vector tp in teachPoints)
		        {
		            Vector teach = new Vector();
		            teach.x = tp.X;
                    teach.y = tp.Y;
                    teach.z = tp.Z;
		            // X, Y and Z are copied as they are and labelled metres, with no ConvertFromSI
		            // step like the one in the vector branch of GetParameters.
		            teach.unit = "m";
                    points.Add(teach);
		        }

                xmlMachineObject.TeachPoints = points.ToArray();
		    }

            IEnumerable<Base.Mathematics.Vector> teachPointsRight = machineObjectData.GetTeachPoints(Base.RobotResources.RightHead);
            if (teachPointsRight != null)
            {
                // Built exactly like the left-head list above, but stored in the separate
                // right-head field.
                List<Vector> pointsRight = new List<Vector>();
                foreach (Base.Mathematics.Vector tp in teachPointsRight)
                {
                    Vector teach = new Vector();
                    teach.x = tp.X;
                    teach.y = tp.Y;
                    teach.z = tp.Z;
                    teach.unit = "m";
                    pointsRight.Add(teach);
                }

                xmlMachineObject.TeachPointsRightHead = pointsRight.ToArray();
            }

            return xmlMachineObject;
		}

        /// <summary>
        /// Creates the xml teachpoints.
        /// </summary>
        /// <param name="teachPoints">The teach points.</param>
        /// <returns>xml teach points</returns>
        public static Vector[] CreateTeachPoints(IEnumerable<Base.Mathematics.Vector> teachPoints)
        {
            // Uses the same per-point copy as the teach points inside CreateMachineObject, with no
            // unit conversion. An empty input gives an empty array.
            List<Vector> teachPointsList = new List<Vector>();
            foreach (Base.Mathematics.Vector child in teachPoints)
            {
                Vector teachPointVector = new Vector();
                teachPointVector.x = child.X;
                teachPointVector.y = child.Y;
                teachPointVector.z = child.Z;
                teachPointVector.unit = "m";
                teachPointsList.Add(teachPointVector);
            }

            return teachPointsList.ToArray();
        }


		/// <summary>
		/// Gets the parameters.
		/// </summary>
		/// <param name="dtoParameters">The parameters.</param>
		/// <returns></returns>
		private static ParameterType[] GetParameters(IEnumerable<IParameter> dtoParameters)
		{
			// Each parameter is matched on its description's ValueType and then cast to
			// Parameter<T> of that type, so the cast fails if the runtime object is not that
			// generic type. A parameter whose type matches none of the branches is skipped, which
			// means the result can be shorter than the input. The output keeps the input's
			// enumeration order.
			List<ParameterType> xmlParameters = new List<ParameterType>();

			foreach (IParameter parameter in dtoParameters)
			{
				if (parameter.ParameterDescription.ValueType == typeof (int))
				{
					Parameter<int> intParameter = (Parameter<int>)parameter;
					IntParameterType intParameterType = new IntParameterType();
					intParameterType.name = parameter.Name;
					intParameterType.value = intParameter.Value;
					xmlParameters.Add(intParameterType);
				}
                else if (parameter.ParameterDescription.ValueType == typeof(float))
                {
                    Parameter<float> floatParameter = (Parameter<float>)parameter;
                    FloatParameterType floatParameterType = new FloatParameterType();
                    floatParameterType.name = parameter.Name;
                    floatParameterType.value = floatParameter.Value;
                    xmlParameters.Add(floatParameterType);
                }
				else if (parameter.ParameterDescription.ValueType == typeof (bool))
				{
					Parameter<bool> boolParameter = (Parameter<bool>) parameter;
					BooleanParameterType boolParameterType = new BooleanParameterType();
					boolParameterType.name = parameter.Name;
					boolParameterType.value = boolParameter.Value;
					xmlParameters.Add(boolParameterType);
				}
				else if (parameter.ParameterDescription.ValueType == typeof (double))
				{
					Parameter<double> doubleParameter = (Parameter<double>) parameter;
					DoubleParameterType doubleParameterType = new DoubleParameterType();
					doubleParameterType.name = parameter.Name;
					doubleParameterType.value = doubleParameter.Value;
					xmlParameters.Add(doubleParameterType);
				}
				else if (parameter.ParameterDescription.ValueType == typeof (string))
				{
					Parameter<string> stringParameter = (Parameter<string>) parameter;
					StringParameterType stringParameterType = new StringParameterType();
					stringParameterType.name = parameter.Name;
					stringParameterType.value = stringParameter.Value;
					xmlParameters.Add(stringParameterType);
				}
				else if (parameter.ParameterDescription.ValueType == typeof (System.DateTime))
				{
					Parameter<System.DateTime> dateTimeParameter = (Parameter<System.DateTime>) parameter;
					DateTimeParameterType dateTimeParameterType = new DateTimeParameterType();
					dateTimeParameterType.name = parameter.Name;
					dateTimeParameterType.value = dateTimeParameter.Value;
					xmlParameters.Add(dateTimeParameterType);
				}
				else if (parameter.ParameterDescription.ValueType == typeof (MachineObjectReference))
				{
					Parameter<MachineObjectReference> referenceParameter =
						(Parameter<MachineObjectReference>) parameter;
					ReferenceParameterType referenceParameterType = new ReferenceParameterType();
					referenceParameterType.name = parameter.Name;
					// A null reference value still produces an entry that carries only the
					// parameter name, with Reference left unset.
					if (referenceParameter.Value != null)
					{
						referenceParameterType.Reference = CreateMachineObjectReference(referenceParameter.Value);
					}
					xmlParameters.Add(referenceParameterType);
				}
				else if (parameter.ParameterDescription.ValueType == typeof (Base.Mathematics.Vector))
				{
					Parameter<Base.Mathematics.Vector> vectorParameter = (Parameter<Base.Mathematics.Vector>) parameter;
					PositionParameterType ppt = new PositionParameterType();
					ppt.name = parameter.Name;
					Vector vector = new Vector();
					vector.x = vectorParameter.Value.Unit.ConvertFromSI(vectorParameter.Value.X);
					vector.y = vectorParameter.Value.Unit.ConvertFromSI(vectorParameter.Value.Y);
					vector.z = vectorParameter.Value.Unit.ConvertFromSI(vectorParameter.Value.Z);
					// Unlike the cuboid branch, the vector converts X, Y and Z from SI into its
					// own unit and reports that unit symbol.
					vector.unit = vectorParameter.Value.Unit.UnitSymbol;

					ppt.Vector = vector;
					xmlParameters.Add(ppt);
                }
                else if (parameter.ParameterDescription.ValueType == typeof(Base.Mathematics.Cuboid))
                {
                    Parameter<Base.Mathematics.Cuboid> cuboidParameter = (Parameter<Base.Mathematics.Cuboid>)parameter;
                    CuboidParameterType cuboidpt = new CuboidParameterType();
                    cuboidpt.name = parameter.Name;
                    Cuboid xmlCuboid = new Cuboid();

                    // All six numbers of the cuboid use the unit of its origin; width, depth and
                    // height are converted with that same unit.
                    Unit parameterUnit = cuboidParameter.Value.Origin.Unit;

                    // An origin with no unit falls back to the unit registered as "m", so the XML
                    // cuboid is labelled with that unit instead of NoUnit.
                    if (parameterUnit.Equals(UnitPool.NoUnit))
                    {
                        parameterUnit = UnitPool.GetUnit("m");
                    }
                    xmlCuboid.x = parameterUnit.ConvertFromSI(cuboidParameter.Value.Origin.X);
                    xmlCuboid.y = parameterUnit.ConvertFromSI(cuboidParameter.Value.Origin.Y);
                    xmlCuboid.z = parameterUnit.ConvertFromSI(cuboidParameter.Value.Origin.Z);
                    xmlCuboid.width = parameterUnit.ConvertFromSI(cuboidParameter.Value.Width);
                    xmlCuboid.depth = parameterUnit.ConvertFromSI(cuboidParameter.Value.Depth);
                    xmlCuboid.height = parameterUnit.ConvertFromSI(cuboidParameter.Value.Height);
                    // The unit symbol written here always matches the unit used in the six
                    // conversions above, including the metre fallback.
                    xmlCuboid.unit = parameterUnit.UnitSymbol;

                    cuboidpt.Cuboid = xmlCuboid;
                    xmlParameters.Add(cuboidpt);
                }
			}

			return xmlParameters.ToArray();
		}

		/// <summary>
		/// Creates an xml machine object reference.
		/// </summary>
		/// <param name="reference">The object reference.</param>
		/// <returns>Xml machine object reference.</returns>
		public static ReferenceType CreateMachineObjectReference(MachineObjectReference reference)
		{
			// Object references take precedence over capability references, and anything that is
			// neither is sent by description name alone.
			ReferenceType xmlReference = new ReferenceType();

			if (reference.IsObjectReference)
			{
				// The objectId is filled in only for unique references, while name and
				// descriptionName are sent in both cases.
				if (reference.IsUniqueReference)
				{
					xmlReference.objectId = reference.ObjectId.ToString();
				}
				xmlReference.name = reference.ObjectName;
				xmlReference.descriptionName = reference.DescriptionName;
			}
			else if (reference.IsCapabilityReference)
			{
				// A capability is encoded inside descriptionName by prefixing the capability name
				// with "Capability:". For example, a capability named "Gripper" is sent as
				// "Capability:Gripper".
				xmlReference.descriptionName = "Capability:"+ reference.CapabilityName;
			}
			else
			{
				xmlReference.descriptionName = reference.DescriptionName;
			}

			return xmlReference;
		}

		/// <summary>
		/// Creates the status message.
		/// </summary>
		/// <param name="statusMessage">The status message to convert.</param>
		/// <returns></returns>
		public static StatusMessageType CreateStatusMessage(StatusMessage statusMessage)
		{
			StatusMessageType xmlStatusMessage = new StatusMessageType();
			// The context is sent as its string form.
			xmlStatusMessage.context = statusMessage.Context.ToString();
			xmlStatusMessage.key = statusMessage.LocalizationKey;
			xmlStatusMessage.message = statusMessage.Message;

			// The arguments are first copied into a new array and then replaced in place. A
			// Quantity becomes a quantity item, a MachineObjectReference becomes the absolute URI
			// string of its address, and every other argument is sent unchanged.
			xmlStatusMessage.Items = statusMessage.Arguments.ToArray();
			for (int i = 0; i < xmlStatusMessage.Items.Length; i++)
			{
				object arg = xmlStatusMessage.Items[i];
				if (arg is Quantity)
				{
					Quantity quantity = (Quantity) arg;
                    // The value sent is the SI value, not the value in the display unit; the
                    // display unit's symbol is sent alongside it.
                    xmlStatusMessage.Items[i] = new StatusMessageEventArgsTypeQuantity{Value = quantity.ValueSI, displayUnit = quantity.Unit.UnitSymbol};
				}
				else if (arg is MachineObjectReference)
				{
					MachineObjectReference objectReference = (MachineObjectReference) arg;
					// Only the address is sent, so the receiver gets the reference as an absolute
					// URI string rather than as a structured reference.
					xmlStatusMessage.Items[i] = objectReference.Address.AbsoluteUri;
				}
			}

			return xmlStatusMessage;
		}

        /// <summary>
        /// Copies the device name, time zone, culture and network settings into the XML type. IP
        /// address, subnet mask, gateway and name servers are sent as their ToString forms. The
        /// DHCP and dynamic name-server flags and the MAC address are copied as they are.
        /// </summary>
        public static SystemSettingsType CreateSystemSettings(SystemSettings settings)
        {
            SystemSettingsType xmlTypes = new SystemSettingsType();
            xmlTypes.deviceName = settings.DeviceName;
            xmlTypes.timeZone = settings.TimeZone;
            xmlTypes.uiCulture = settings.UICulture;
            xmlTypes.culture = settings.Culture;
            xmlTypes.NetworkSettings = new SystemSettingsTypeNetworkSettings();
            xmlTypes.NetworkSettings.ipAddress = settings.Network.IPAddress.ToString();
            xmlTypes.NetworkSettings.subnetMask = settings.Network.SubnetMask.ToString();
            xmlTypes.NetworkSettings.defaultGateway = settings.Network.DefaultGateway.ToString();
            xmlTypes.NetworkSettings.nameServer1 = settings.Network.NameServer1.ToString();
            xmlTypes.NetworkSettings.nameServer2 = settings.Network.NameServer2.ToString();
            xmlTypes.NetworkSettings.useDHCP = settings.Network.UseDHCP;
            xmlTypes.NetworkSettings.useDynamicNameservers = settings.Network.UseDynamicNameservers;
            xmlTypes.NetworkSettings.macAddress = settings.Network.MacAddress;
            return xmlTypes;
        }
	}
}
