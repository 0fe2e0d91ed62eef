using System;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel
{
   /// <summary>
   /// The enum robot arm types.
   /// </summary>
   public enum RobotArmTypes
   {
      /// <summary>
      /// The unknown.
      /// </summary>
      Unknown = 0,

      /// <summary>
      /// The robot arm.
      /// </summary>
      RobotArm = 1,

      /// <summary>
      /// The robot arm basic.
      /// </summary>
      RobotArmBasic = 2
   }

   /// <summary>
   /// The robot arm binding.
   /// </summary>
   internal class RobotArmModel
   {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="RobotArmModel"/> class.
      /// </summary>
      /// <param name="robotArm">
      /// The robot can object.
      /// </param>
      /// <exception cref="ArgumentNullException">
      /// The given CanObject can not be null.
      /// </exception>
      public RobotArmModel(IMachineObjectData robotArm)
      {
         // The arm object is required because every drive and tool lookup below reads its Children
         // and DescriptionName.
         if (robotArm == null)
         {
            throw new ArgumentNullException("robotArm");
         }

         // Starts as Unknown, though every branch below overwrites it, so a constructed model
         // never reports Unknown.
         this.RobotArmType = RobotArmTypes.Unknown;
         this.RobotArm = robotArm;

         // X and Y drives use the same description names for every arm type; a missing child
         // leaves the reference null rather than throwing.
         this.DriveX = robotArm.Children.FirstOrDefault(child => child.DescriptionName == "DriveXDescription");        
         this.DriveY = robotArm.Children.FirstOrDefault(child => child.DescriptionName == "DriveYDescription");        

         // The arm's description name picks which child names hold the tool control and Z drive.
         if (robotArm.DescriptionName.Equals("RobotArmDescription"))
         {
            this.ToolControl = robotArm.Children.FirstOrDefault(child => child.DescriptionName == "ToolControlDescription");
            this.DriveZ = robotArm.Children.FirstOrDefault(child => child.DescriptionName == "DriveZDescription");
            this.RobotArmType = RobotArmTypes.RobotArm;
         }
         else if (robotArm.DescriptionName.Equals("RobotArmRsiDescription"))
         {
            // The Rsi variant uses its own tool control name and the shared LsiRsi Z drive, and
            // counts as a basic arm.
            this.ToolControl = robotArm.Children.FirstOrDefault(child => child.DescriptionName == "ToolControlRsiDescription");
            this.DriveZ = robotArm.Children.FirstOrDefault(child => child.DescriptionName == "DriveZLsiRsiDescription");
            this.RobotArmType = RobotArmTypes.RobotArmBasic;
         }
         else
         {
            // Any other description name is treated as a basic arm whose tool is an adapter
            // control; this lookup uses Equals, so a child with a null DescriptionName would throw
            // here.
            this.ToolControl = robotArm.Children.FirstOrDefault(child => child.DescriptionName.Equals("AdapterControlDescription"));
            this.DriveZ = robotArm.Children.FirstOrDefault(child => child.DescriptionName == "DriveZLsiRsiDescription");
            this.RobotArmType = RobotArmTypes.RobotArmBasic;
         }
      }

      #endregion Constructors

      #region Public Properties

      /// <summary>
      /// Gets or sets the axis length drive x.
      /// </summary>
      public double AxisLengthDriveX { get; set; }

      /// <summary>
      /// Gets a value indicating whether this robot arm is robot arm left.
      /// </summary>
      public bool IsRobotArmLeft
      {
         // Matching is case-insensitive under the current culture, so "robotarmleft" also counts
         // as the left arm.
         get { return this.RobotArm.Name.Equals("RobotArmLeft", StringComparison.CurrentCultureIgnoreCase); }
      }

      /// <summary>
      /// Gets the robot arm.
      /// </summary>
      public IMachineObjectData RobotArm { get; private set; }

      /// <summary>
      /// Gets the driveX reference.
      /// </summary>
      public MachineObjectReference DriveX { get; private set; }

      /// <summary>
      /// Gets the driveY reference.
      /// </summary>
      public MachineObjectReference DriveY { get; private set; }

      /// <summary>
      /// Gets the driveZ reference.
      /// </summary>
      public MachineObjectReference DriveZ { get; private set; }

      /// <summary>
      /// Gets the tool control reference.
      /// </summary>
      public MachineObjectReference ToolControl { get; private set; }

      /// <summary>
      /// Set only in the constructor; RobotArm for the standard description, RobotArmBasic
      /// otherwise.
      /// </summary>
      public RobotArmTypes RobotArmType { get; private set; }

      #endregion Public Properties
   }
}
