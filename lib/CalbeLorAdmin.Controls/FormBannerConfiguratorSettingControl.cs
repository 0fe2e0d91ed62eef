/*
 * Edits two banner settings, whether the company name shows and an optional colour, and mirrors
 * them in a preview label. Only the check box and the colour dialog raise PropertiesChanged, each
 * sending the current pair with the colour as a hex string. Setting CompanyBannerColor or
 * SageCompanyName in code only redraws the preview. Setting ShowCompanyNameInBanner to a new value
 * does raise the event, through the check box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeLorAdmin.Controls
{
    /// <summary>
    /// The banner settings after a change in a FormBannerConfiguratorSettingControl.
    /// </summary>
    public class BannerSettingEventArgs : EventArgs
    {
        public BannerSettingEventArgs(bool showCompanyNameInBanner, string companyBannerColourHexadecimal)
        {
            ShowCompanyNameInBanner = showCompanyNameInBanner;
            CompanyBannerColourHexadecimal = companyBannerColourHexadecimal;
        }

        public bool ShowCompanyNameInBanner { get; private set; }
        /// <summary>
        /// Null when no colour is chosen, otherwise "#RRGGBB".
        /// </summary>
        public string CompanyBannerColourHexadecimal { get; private set; }
    }

    /// <summary>
    /// Sets the banner the company's forms show: whether the company name is shown in it and its
    /// colour (kept as "#RRGGBB"), with a preview.
    /// </summary>
    public class FormBannerConfiguratorSettingControl : UserControl
    {
        private readonly CheckBox chkShowName;
        private readonly Button btnColour;
        private readonly Label lblPreview;
        private string _companyName;
        /// <summary>
        /// Null stands for the default banner, drawn in SystemColors.Control in the preview.
        /// </summary>
        private Color? _colour;

        public event EventHandler<BannerSettingEventArgs> PropertiesChanged;

        public FormBannerConfiguratorSettingControl()
        {
            chkShowName = new CheckBox { Text = "Show company name in banner", Left = 0, Top = 0, Width = 200 };
            btnColour = new Button { Text = "&Colour...", Left = 210, Top = 0, Width = 90 };
            lblPreview = new Label { Left = 0, Top = 28, Width = 300, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BorderStyle = BorderStyle.FixedSingle };
            chkShowName.CheckedChanged += (s, e) => { UpdatePreview(); OnPropertiesChanged(); };
            btnColour.Click += btnColour_Click;
            Controls.AddRange(new Control[] { chkShowName, btnColour, lblPreview });
            Size = new Size(306, 54);
        }

        public string SageCompanyName
        {
            get { return _companyName; }
            set { _companyName = value; UpdatePreview(); }
        }

        public bool ShowCompanyNameInBanner
        {
            get { return chkShowName.Checked; }
            set { chkShowName.Checked = value; }
        }

        /// <summary>The banner colour, or null for the default banner.</summary>
        public Color? CompanyBannerColor
        {
            get { return _colour; }
            set { _colour = value; UpdatePreview(); }
        }

        public string CompanyBannerColourHexadecimal
        {
            // Alpha is dropped: R=255, G=128, B=0 gives "#FF8000"; no colour gives null, not an
            // empty string.
            get { return _colour.HasValue ? string.Format("#{0:X2}{1:X2}{2:X2}", _colour.Value.R, _colour.Value.G, _colour.Value.B) : null; }
            // Null or empty clears the colour; other text goes through ColorTranslator.FromHtml
            // and then the CompanyBannerColor setter, so "#FF8000" comes back as the same RGB and
            // the preview redraws.
            set { CompanyBannerColor = string.IsNullOrEmpty(value) ? (Color?)null : ColorTranslator.FromHtml(value); }
        }

        private void btnColour_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current colour, or on the default banner colour when none is
            // set; cancelling leaves everything unchanged.
            using (var dlg = new ColorDialog { Color = _colour ?? SystemColors.Control })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    CompanyBannerColor = dlg.Color;
                    OnPropertiesChanged();
                }
            }
        }

        private void UpdatePreview()
        {
            lblPreview.BackColor = _colour ?? SystemColors.Control;
            // The name shows only while the box is ticked; an unset name leaves the label blank.
            lblPreview.Text = chkShowName.Checked ? _companyName : string.Empty;
        }

        private void OnPropertiesChanged()
        {
            if (PropertiesChanged != null)
                PropertiesChanged(this, new BannerSettingEventArgs(ShowCompanyNameInBanner, CompanyBannerColourHexadecimal));
        }
    }
}
