/*
 * Shows a message and two progress bars, main and sub, for a long job, which reads and moves them
 * through paired get, set and increment methods. Each setter writes the control and then, if the
 * form is visible, repaints at once with Refresh, so the change shows before the job hands control
 * back. SetXValue and IncrementX clamp to the bar's current range, so the range should be set
 * first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Progress of a long job: a message, the main process bar and a sub-process bar that can be hidden. Every change
/// repaints at once, since the job runs on the window's own thread.
/// </summary>
public class frmProgress : Form
{
    private readonly Label lblMessage = new Label();
    private readonly ProgressBar pbMain = new ProgressBar();
    private readonly ProgressBar pbSub = new ProgressBar();
    /// <summary>
    /// Kept apart from pbSub.Visible because a control reports false while its form is hidden, so
    /// this field returns the last requested state even before the form is shown.
    /// </summary>
    private bool m_subVisible = true;

    public frmProgress()
    {
        Text = Application.ProductName;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        ControlBox = false;
        StartPosition = FormStartPosition.CenterScreen;
        ClientSize = new Size(400, 110);
        lblMessage.SetBounds(12, 10, 376, 30);
        pbMain.SetBounds(12, 45, 376, 20);
        pbSub.SetBounds(12, 75, 376, 20);
        Controls.AddRange(new Control[] { lblMessage, pbMain, pbSub });
    }

    public void SetMessageText(ref string text)
    {
        lblMessage.Text = text;
        Repaint();
    }

    public int GetMainProcessMin() { return pbMain.Minimum; }
    public int GetMainProcessMax() { return pbMain.Maximum; }
    public int GetMainProcessValue() { return pbMain.Value; }
    public void SetMainProcessMin(ref int value) { pbMain.Minimum = value; Repaint(); }
    public void SetMainProcessMax(ref int value) { pbMain.Maximum = value; Repaint(); }
    public void SetMainProcessValue(ref int value) { pbMain.Value = Clamp(pbMain, value); Repaint(); }
    public void IncrementMainProcess(ref int step) { pbMain.Value = Clamp(pbMain, pbMain.Value + step); Repaint(); }

    public int GetSubProcessMin() { return pbSub.Minimum; }
    public int GetSubProcessMax() { return pbSub.Maximum; }
    public int GetSubProcessValue() { return pbSub.Value; }
    public void SetSubProcessMin(ref int value) { pbSub.Minimum = value; Repaint(); }
    public void SetSubProcessMax(ref int value) { pbSub.Maximum = value; Repaint(); }
    public void SetSubProcessValue(ref int value) { pbSub.Value = Clamp(pbSub, value); Repaint(); }
    public void IncrementSubProcess(ref int step) { pbSub.Value = Clamp(pbSub, pbSub.Value + step); Repaint(); }

    public bool GetSubProcessVisible() { return m_subVisible; }

    public void SetSubProcessVisible(ref bool visible)
    {
        m_subVisible = visible;
        pbSub.Visible = visible;
        Repaint();
    }

    /// <summary>
    /// Keeps the value inside [Minimum, Maximum], since ProgressBar.Value throws outside its range;
    /// with 0..100, a value of 95 plus a step of 10 gives 100, and 5 minus 10 gives 0.
    /// </summary>
    private static int Clamp(ProgressBar bar, int value)
    {
        return Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
    }

    private void Repaint()
    {
        if (Visible)
            Refresh();
    }
}
