using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class ImageToggleButton : ToolStripButton
{
    #region Fields

    private Image m_imageDefault;
    private Image m_imageHot;
    private bool m_sizeCalculated;

    private System.ComponentModel.IContainer components;
    private Image imageDefault = ImageResources.Image11();
    private Image imageHot = ImageResources.Image12();
    private Color m_borderColor = Color.White;

    #endregion

    #region Constructors
    /// <summary>
    ///  constructor, this is the primary constructor when used with the designer
    /// </summary>
    public ImageToggleButton()
    {
        // This call is required by the Windows Form Designer.
        InitializeComponent();
    }

    public ImageToggleButton(System.ComponentModel.IContainer container)
    {
        container.Add(this);

        // This call is required by the Windows Form Designer.
        InitializeComponent();
    }
    #endregion

    #region Protected Events
    /// <summary>
    /// changes the image when the checked property is changed
    /// </summary>
    /// <param name="theEventArgs">the args</param>
    protected override void OnCheckedChanged(EventArgs theEventArgs)
    {
        SetCorrectImage();
        base.OnCheckedChanged(theEventArgs);
    }

    /// <summary>
    /// tweaks the image when the button paints itself
    /// </summary>
    /// <param name="theEventArgs">the args</param>
    protected override void OnPaint(PaintEventArgs theEventArgs)
    {
        // Runs once per button, on the first paint outside the designer, because the parent handle
        // is needed for the DPI scale. The result stays cached even if the window later moves to a
        // screen with a different DPI.
        if (!DesignMode && !m_sizeCalculated)
        {
            // Get the DPI scale of the button's parent container
            float dpi = DPIAwareness.GetScaleForWindow(this.Parent.Handle);

            // Scales of 1.1 or less keep the source images; above that, a scale of 1.5 turns a 16
            // px high image into 24 px.
            if (dpi > 1.1f)
            {
                // The images are scaled by the image scaling factor based on the new device DPI
                m_imageDefault = DPIAwareness.ResizeImageToHeight(imageDefault, Convert.ToInt32(imageDefault.Height * dpi));
                m_imageHot = DPIAwareness.ResizeImageToHeight(imageHot, Convert.ToInt32(imageHot.Height * dpi));
                m_sizeCalculated = true;
            }
            else
            {
                m_imageDefault = imageDefault;
                m_imageHot = imageHot;
                m_sizeCalculated = true;
            }

            // Remembers the back colour from the first paint as the unchecked border colour.
            m_borderColor = BackColor;
        }

        // The Image stays null until the scaled images exist, so the first paint sets it here
        // rather than in OnCheckedChanged.
        if (Image == null)
        {
            SetCorrectImage();
        }

        base.OnPaint(theEventArgs);

        // draw border
        var buttonBorder = Checked ? ShadeColor(m_borderColor, -0.15f) : m_borderColor;
        // Paints over the full edge in the back colour first, so only the inner border inset by 3
        // px top and bottom shows.
        System.Windows.Forms.ControlPaint.DrawBorder(theEventArgs.Graphics, new Rectangle(0, 0, this.Width, this.Height), this.BackColor, ButtonBorderStyle.Solid);
        System.Windows.Forms.ControlPaint.DrawBorder(theEventArgs.Graphics, new Rectangle(0, 3, this.Width, this.Height - 6), buttonBorder, ButtonBorderStyle.Solid);
    }

    /// <summary>
    /// set the correct image based on the checked
    /// </summary>
    private void SetCorrectImage()
    {
        // When checked, the button shows the default image; when unchecked, it shows the hot
        // image.
        Image = (Checked) ? m_imageDefault : m_imageHot;
    }
    #endregion

    #region Public Methods

    public static Color ShadeColor(Color theColor, float theCorrectionFactor)
    {
        float red = theColor.R;
        float green = theColor.G;
        float blue = theColor.B;

        // Negative factors darken toward black and positive ones lighten toward white. For
        // example, -0.15 on 200 gives 170, and 0.5 on 100 gives 177.
        if (theCorrectionFactor < 0)
        {
            theCorrectionFactor = 1 + theCorrectionFactor;
            red *= theCorrectionFactor;
            green *= theCorrectionFactor;
            blue *= theCorrectionFactor;
        }
        else
        {
            red = (255 - red) * theCorrectionFactor + red;
            green = (255 - green) * theCorrectionFactor + green;
            blue = (255 - blue) * theCorrectionFactor + blue;
        }

        // The cast truncates. Factors outside -1 to 1 push channels out of 0 to 255, and FromArgb
        // then throws.
        return Color.FromArgb(theColor.A, (int)red, (int)green, (int)blue);
    }
    #endregion

    /// <summary>
    /// Required for all custom third-party controls and components.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
