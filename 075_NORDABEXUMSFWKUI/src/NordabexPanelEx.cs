/*
 * Paints an optional skin-coloured fill and outline behind the panel's content, on a rounded
 * rectangle with corner radius 5 that covers the display rectangle. Two highlight settings pick
 * the colours by indexing the skin's Highlighter and BorderHighlighter tables, and the border
 * width sets the pen thickness. Nothing extra is drawn when no skin is set or when both highlights
 * are Normal, so Normal acts as "off".
 */
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.Skins;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI
{
    public class NordabexPanelEx : NordabexPanel
    {

        #region private members
        private HighlightType htHighlight;
        private HighlightType bdrHighlight;
        private float fltBorderWidth;
        private IContainer components;
        #endregion
        /// <summary>
        /// Both highlights start as Normal, so a new panel paints nothing extra until one is
        /// changed; the width of 1 matches BorderWidth's DefaultValue attribute.
        /// </summary>
        public NordabexPanelEx() : base()
        {
            InitializeComponent();
            htHighlight = HighlightType.Normal;
            bdrHighlight = HighlightType.Normal;
            fltBorderWidth = 1;
        }
        #region constructors
        /// <summary>
        /// Adding the panel to the container makes the container's disposal dispose it too; a null
        /// container throws here, after the panel is built.
        /// </summary>
        public NordabexPanelEx(IContainer container) : this()
        {
            container.Add(this);
        }
        #endregion
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base background goes down first so the fill and border lie over it.
            base.OnPaintBackground(e);
            if (Skin == null) { return; }
            if (htHighlight == HighlightType.Normal && bdrHighlight == HighlightType.Normal) { return; }

            GraphicsPath path = RoundedRectangle.Create(DisplayRectangle, 5, RoundedRectangle.RectangleCorners.All);
            // Anti-aliasing smooths the curved corners of the path.
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            // The fill is drawn before the outline so the border stays on top of it.
            if (htHighlight != HighlightType.Normal)
            {
                using (SolidBrush brush = new SolidBrush(Skin.Highlighter[htHighlight]))
                {
                    e.Graphics.FillPath(brush, path);
                }
            }
            if (bdrHighlight != HighlightType.Normal)
            {
                // The stroke is centred on the path, so a width of 2 puts about 1 pixel inside the
                // rounded edge and 1 outside.
                using (Pen pen = new Pen(Skin.BorderHighlighter[bdrHighlight], fltBorderWidth))
                {
                    e.Graphics.DrawPath(pen, path);
                }
            }
            path.Dispose();
        }
        #region public properties

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(HighlightType.Normal)]
        public HighlightType Highlight
        {
            set { htHighlight = value; }
            get { return htHighlight; }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(HighlightType.Normal)]
        public HighlightType BorderHighlight
        {
            set { bdrHighlight = value; }
            get { return bdrHighlight; }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(1f)]
        public float BorderWidth
        {
            set { fltBorderWidth = value; }
            get { return fltBorderWidth; }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The container from InitializeComponent is released only on explicit disposal, when
            // disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

    }
}
