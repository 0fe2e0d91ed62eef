/*
 * Builds a checkbox list from the given items and reports which rows are ticked through
 * isSelected, in the order of the items array. Each item is split at tab characters into the cells
 * of its row. Cancelled starts true and only a click on OK clears it, so Esc, Cancel or the window
 * frame all leave it true. When AllowMultiSelect is false, ticking one row unticks every other
 * row.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Lets the user tick entries of a list (one, or several with AllowMultiSelect) and answers which were ticked, in
/// the order of the list given.
/// </summary>
public class frmSelector : Form
{
    private readonly ListView lvItems = new ListView();
    private readonly string[] m_items;

    public frmSelector(string[] items, string[] headings, string title, string prompt, string okText, string cancelText, bool selected)
    {
        m_items = items ?? new string[0];
        Cancelled = true;
        Text = title;
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        MaximizeBox = false;
        ClientSize = new Size(420, 320);

        var lblPrompt = new Label { Text = prompt };
        lblPrompt.SetBounds(12, 9, 396, 20);
        lvItems.SetBounds(12, 32, 396, 240);
        lvItems.View = View.Details;
        lvItems.CheckBoxes = true;
        lvItems.FullRowSelect = true;
        // A heading that is blank after trimming gets a narrow column of 60 pixels; any other
        // heading gets 320.
        foreach (string heading in headings ?? new string[0])
            lvItems.Columns.Add(heading, heading.Trim().Length == 0 ? 60 : 320);
        // Rows are ticked before the ItemChecked handler is attached, so with selected true every
        // row starts ticked, even when only one may be chosen.
        foreach (string item in m_items)
            lvItems.Items.Add(new ListViewItem(item.Split('\t')) { Checked = selected });
        lvItems.ItemChecked += ItemChecked;

        var btnOk = new Button { Text = okText, DialogResult = DialogResult.OK };
        btnOk.SetBounds(252, 282, 75, 26);
        btnOk.Click += (s, e) => Cancelled = false;
        var btnCancel = new Button { Text = cancelText, DialogResult = DialogResult.Cancel };
        btnCancel.SetBounds(333, 282, 75, 26);
        AcceptButton = btnOk;
        CancelButton = btnCancel;
        Controls.AddRange(new Control[] { lblPrompt, lvItems, btnOk, btnCancel });
    }

    public bool IsSupplierSelect { get; set; }
    public bool AllowMultiSelect { get; set; }
    /// <summary>True unless the dialog was closed with the OK button.</summary>
    public bool Cancelled { get; private set; }

    public bool NoneSelected
    {
        get { return !isSelected.Any(b => b); }
    }

    public bool[] isSelected
    {
        get { return lvItems.Items.Cast<ListViewItem>().Select(i => i.Checked).ToArray(); }
    }

    private void ItemChecked(object sender, ItemCheckedEventArgs e)
    {
        // Unticking needs no work; setting other.Checked below raises this event again with
        // Checked false, so that call returns at once.
        if (AllowMultiSelect || !e.Item.Checked)
            return;
        foreach (ListViewItem other in lvItems.Items)
        {
            if (other != e.Item && other.Checked)
                other.Checked = false;
        }
    }
}
