using System.ComponentModel ;
using System.Drawing ;
using System.Drawing.Drawing2D ;
using System.Windows.Forms ;
using Microsoft.ManagementConsole ;
using Microsoft.ManagementConsole.Advanced ;
using CalbeLorAdmin.Controls ;


namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Add-on management panel. It only sets the inherited title and description labels and adds no
    /// controls or handling of its own.
    /// </summary>
    public class AddOnsControl : BaseControl
	{
		private System.ComponentModel.IContainer components ;

		//snapin installer is required for ScopeNamespacePart GetDisplayInfo to work
		//  snapInInstaller1 is created and initializied in constructor
		private Microsoft.ManagementConsole.SnapInInstaller snapInInstaller1;

        /// <summary>
        /// Used by the designer to render an example when laying out this SnapIn's User Interface.
        /// </summary>
        public AddOnsControl()
        {
            this.InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lblTitle and lblDescription come from BaseControl and already exist when this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.snapInInstaller1 = new Microsoft.ManagementConsole.SnapInInstaller();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(160, 17);
            this.lblTitle.Text = "Add-On Management";
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(2877, 26);
            // 
            // AddOnsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AddOnsControl";
            this.Size = new System.Drawing.Size(947, 704);
            this.ResumeLayout(false);

        }
	}
}
