/*
 * Draws one wizard step as a numbered circle with a caption to its right, with optional connector
 * bars above and below the circle. The circle and bars are rendered into a cached square bitmap.
 * The color and line setters rebuild that bitmap and invalidate the control, and the Paint handler
 * only copies it to the screen. The number and caption are child labels, so text changes never
 * touch the bitmap.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

#endregion

namespace CalbeLorAdmin.Controls.Wizard
{
    internal sealed class WizardLabelStep : UserControl
    {
        /// <summary>
        /// Holds the rendered circle and bars, sized Height by Height, which is 41 by 41 with the
        /// designer height. It is drawn at the control's top-left corner, behind the step-number
        /// label.
        /// </summary>
        private Bitmap DrawArea;

        private System.ComponentModel.IContainer components = null;
        private Label lblStepNumber;
        private Label lblDescription;

        private Color _CircleColor = Color.Pink;
        public Color CircleColor
        {
            get
            {
                return _CircleColor;
            }
            set
            {
                _CircleColor = value;
                InitializeDrawArea();
            }
        }

        private Color _InsideCircleColor = Color.Orange;
        public Color InsideCircleColor
        {
            get
            {
                return _InsideCircleColor;
            }
            set
            {
                _InsideCircleColor = value;
                InitializeDrawArea();
            }
        }

        /// <summary>
        /// Affects only the step number; the caption keeps its own color.
        /// </summary>
        public Color TextColor
        {
            get
            {
                return lblStepNumber.ForeColor;
            }
            set
            {
                lblStepNumber.ForeColor = value;
            }
        }

        private bool _UpperLine = false;
        public bool UpperLine
        {
            get
            {
                return _UpperLine;
            }
            set
            {
                _UpperLine = value;
                InitializeDrawArea();
            }
        }

        private bool _LowerLine = false;
        public bool LowerLine
        {
            get
            {
                return _LowerLine;
            }
            set
            {
                _LowerLine = value;
                InitializeDrawArea();
            }
        }

        public string Description
        {
            get
            {
                return lblDescription.Text;
            }
            set
            {
                lblDescription.Text = value;
            }
        }

        public string StepNumber
        {
            get
            {
                return lblStepNumber.Text;
            }
            set
            {
                lblStepNumber.Text = value;
            }
        }

        public bool BoldedText
        {
            get
            {
                return lblDescription.Font.Bold;
            }
            set
            {
                // The new style is Bold or Regular alone, so any italic or underline on the
                // caption font is dropped.
                Font newFont = new Font(lblDescription.Font, (value ? FontStyle.Bold : FontStyle.Regular));
                lblDescription.Font = newFont;
            }
        }

        #region Constructors

        public WizardLabelStep()
        {
            InitializeComponent();
            // InitializeComponent must run first so that Height is the designer's 41 and the
            // labels exist. The square bitmap is sized only here and is never resized later.
            // 32 bits a pixel: Mono's GDI+ draws no 24-bit bitmap on screen.
            DrawArea = new Bitmap(Height, Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            // Widens the number column from the designer's 40 to the bitmap width, so the number
            // is centred over the circle.
            lblStepNumber.Width = Height;
            InitializeDrawArea();
        }

        #endregion

        #region Private Methods

        private void InitializeDrawArea()
        {
            Graphics TempGraphics = Graphics.FromImage(DrawArea);
            // Clearing first erases bars from an earlier render once a line flag is switched off.
            // A later BackColor change shows only after some setter rebuilds the bitmap.
            TempGraphics.Clear(BackColor);

            TempGraphics.SmoothingMode = SmoothingMode.AntiAlias;

            SolidBrush OutsideBrush = new SolidBrush(CircleColor);
            // The outer disc spans x 3–35 and y 4–36, so its centre is at (19, 20).
            TempGraphics.FillEllipse(OutsideBrush, 3, 4, 32, 32);

            // Anti-aliasing is turned off so the 2-pixel bars keep sharp edges.
            TempGraphics.SmoothingMode = SmoothingMode.None;
            if (UpperLine)
            {
                TempGraphics.FillRectangle(OutsideBrush, 19, 0, 2, 6);
            }
            if (LowerLine)
            {
                // This bar runs from y 36 to 42 but is clipped at the bitmap's last row, 40, so it
                // reaches the bottom edge.
                TempGraphics.FillRectangle(OutsideBrush, 19, 36, 2, 6);
            }

            OutsideBrush = new SolidBrush(InsideCircleColor);
            TempGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The inner disc shares the outer centre and leaves a 2-pixel ring. It is drawn after
            // the bars, so their ends inside the circle are covered.
            TempGraphics.FillEllipse(OutsideBrush, 5, 6, 28, 28);

            TempGraphics.Dispose();
            Invalidate();
        }

        private void WizardLabelStep_Paint(object sender, PaintEventArgs e)
        {
            Graphics TempGraphics = e.Graphics;
            TempGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The step-number label has a transparent background, so this image shows through
            // behind the digit.
            TempGraphics.DrawImage(DrawArea, 0, 0, DrawArea.Width, DrawArea.Height);
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking is applied in reverse order of addition, so lblStepNumber takes the left strip
        /// first and lblDescription fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStepNumber = new Label();
            this.lblDescription = new Label();
            this.SuspendLayout();
            // 
            // lblStepNumber
            // 
            this.lblStepNumber.BackColor = Color.Transparent;
            this.lblStepNumber.Dock = DockStyle.Left;
            this.lblStepNumber.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.lblStepNumber.Location = new Point(0, 0);
            this.lblStepNumber.Name = "lblStepNumber";
            this.lblStepNumber.Size = new Size(40, 41);
            this.lblStepNumber.TabIndex = 0;
            this.lblStepNumber.Text = "8";
            this.lblStepNumber.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDescription
            // 
            this.lblDescription.Dock = DockStyle.Fill;
            this.lblDescription.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.lblDescription.Location = new Point(40, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(160, 41);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "Long caption...";
            this.lblDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // WizardLabelStep
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblStepNumber);
            this.Name = "WizardLabelStep";
            this.Size = new Size(200, 41);
            this.Paint += new PaintEventHandler(this.WizardLabelStep_Paint);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
