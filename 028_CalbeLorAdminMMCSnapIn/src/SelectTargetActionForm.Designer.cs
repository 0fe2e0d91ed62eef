namespace CalbeLorAdmin.MMCSnapIn
{
  partial class SelectTargetActionForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // SelectTargetActionForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(549, 575);
      this.Name = "SelectTargetActionForm";
      this.Text = "Select a Target Assembly";
      this.ResumeLayout(false);
    }

    #endregion
  }
}
