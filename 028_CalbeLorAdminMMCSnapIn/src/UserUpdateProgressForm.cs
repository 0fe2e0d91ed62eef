/*
 * Shows a progress dialog while a list of imported users is sent for update. On load it reads the
 * configured server and account, starts the update under the form's task id, then enables the
 * inherited timer. If either service call returns true, the form closes at once. Each call to
 * IsTaskCompleted shows the success message and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema;

namespace CalbeLorAdmin.MMCSnapIn
{
  public class UserUpdateProgressForm : ProgressFormBase
  {
    private System.ComponentModel.IContainer components = null;

    public UserUpdateProgressForm(List<SAAImportedUser> users)
		{
			this.InitializeComponent();
      // Kept until OnLoad, which passes it to the service as an array.
      this.ImportedUsers = users;
		}

    protected override string msg_Timeout
    {
      get
      {
        return "User update timeout.";
      }
    }

    protected override string msg_Successfull
    {
      get
      {
        return "Users updated successfully.";
      }
    }

    private List<SAAImportedUser> ImportedUsers { get; set; }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      lblTitle.Text = "Updating Users";

      string server;
      string accountID;
      // A true result stops the load: the form closes before any update starts.
      if (SrvcAcc.ConfigDBParametersGet(this, out server, out accountID))
      {
        Close();
        return;
      }
      _Server = server;
      // A non-empty APISiteID parameter sets the model flag passed to the update call.
      bool modelIsTC = !string.IsNullOrEmpty(ParametersHolder.Current["APISiteID"]);

      if (SrvcAcc.UsersStartUpdate(this, TaskId, ImportedUsers.ToArray(), server, modelIsTC))
      {
        Close();
        return;
      }

    // The timer is started only after the update request returned false.
    Timer.Enabled = true;
    }

    /// <summary>
    /// Returns true on every call, after showing the success message and closing.
    /// </summary>
    protected override bool IsTaskCompleted()
    {
      MsgBox.Information(this, msg_Successfull, "Update complete");
      Close();
      return true;
  }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// 
    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // PBar
      // 
      this.PBar.Maximum = 25;
      // 
      // UserUpdateProgressForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(502, 95);
      this.Name = "UserUpdateProgressForm";
      this.Text = "Updating Users";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
	}
}
