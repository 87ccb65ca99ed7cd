/*
 * Picks the font and recommended window size for each ACPSize and tracks which size fits the MDI
 * client area. Window sizes are computed for every enum value in the static constructor and
 * recomputed when SetDeviceDPI changes the scale factor. While at least one instance is registered
 * through IsStartingACPInstance, a handler on the MDI client's ClientSizeChanged keeps
 * MaximizedACPSize and MaximizedWindowSize current and raises MaximizedSizeChanged when either
 * changes. The extension methods step a size up or down and map it to WinForms fonts, a WPF font
 * size and the recommended window size.
 */
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Collections.Generic;
using Size = System.Drawing.Size;
using Point = System.Drawing.Point;

namespace NORDABEX.UMS.Client.Common.Utils.ControlPanel
{
    public static class ACPSizeManager
    {
        #region Fields &; Properties

        /// <summary>
        /// Number of registered instances; the resize handler is detached once this falls to zero
        /// or below.
        /// </summary>
        private static int _instanceCount;
        private static readonly string _fontFamily = "Microsoft Sans Serif";
        private static readonly string _toolStripFontFamily = "Segoe UI";
        /// <summary>
        /// Device DPI divided by 96; starts at 1 and is never set below 1.
        /// </summary>
        private static double _scaleFactor = 1;
        private static Size _scaledMdiClientSize;
        /// <summary>
        /// Count of ACPSize values, used as the modulus when stepping sizes up or down.
        /// </summary>
        private static readonly int _fontSizeCount;
        private static readonly Padding _controlPadding = new Padding(6);
        private static readonly Point _tabControlPadding = new Point(10);
        /// <summary>
        /// Recommended window size per ACPSize, already multiplied by the scale factor.
        /// </summary>
        private static readonly Dictionary<ACPSize, Size> _windowSizes;
        private static readonly FontSizeConverter _fontSizeConverter = new FontSizeConverter();

        public static Padding ControlPadding => _controlPadding;
        public static Point TabControlPadding => _tabControlPadding;

        public static int InstanceCount => _instanceCount;

        public static ACPSize ACPSize { get; private set; }
        public static Size MdiClientSize { get; private set; }
        public static ACPSize MaximizedACPSize { get; private set; }
        public static Size MaximizedWindowSize { get; private set; }
        public static bool FitToScreen { get; private set; }

        public static event EventHandler MaximizedSizeChanged;

        #endregion

        #region Constructors

        static ACPSizeManager()
        {
            // Built for every enum value at a scale factor of 1, since static field initializers
            // run before this body.
            _windowSizes = Enum.GetValues(typeof(ACPSize))
                .OfType<ACPSize>()
                .ToDictionary(
                    size => size,
                    size => GetWindowSize(size)
                );

            _fontSizeCount = _windowSizes.Count;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The first call subscribes to MDI client resizing and computes the maximized values at
        /// once; later calls only count.
        /// </summary>
        public static void IsStartingACPInstance()
        {
            _instanceCount++;
            if (_instanceCount == 1)
            {
                AttachEventHandlers();
            }
        }

        public static void IsEndingACPInstance()
        {
            _instanceCount--;
            if (_instanceCount <= 0)
            {
                DetachEventHandlers();
            }
        }

        #endregion

        #region Extension Methods

        public static bool CanIncrease(this ACPSize size) => size != ACPSize.Large;

        public static bool CanDecrease(this ACPSize size) => size != ACPSize.Small;

        public static ACPSize Increase(this ACPSize size)
        {
            // Steps to the next value modulo the value count; a result above 2 returns the size
            // unchanged.
            ACPSize increasedSize = (ACPSize)(((int)size + 1) % _fontSizeCount);
            if ((int)increasedSize <= 2)
            {
                return increasedSize;
            }
            else
            {
                return size;
            }
        }

        public static ACPSize Decrease(this ACPSize size)
        {
            // The C# remainder keeps the sign, so decreasing value 0 gives -1 % count = -1 and the
            // size is returned unchanged.
            ACPSize decreasedSize = (ACPSize)(((int)size - 1) % _fontSizeCount);
            if ((int)decreasedSize >= 0)
            {
                return decreasedSize;
            }
            else
            {
                return size;
            }
        }

        /// <summary>
        /// Values outside 0 to 2 leave ACPSize as it was, while FitToScreen is set in every case.
        /// </summary>
        public static void SetDefaults(ACPSize size, bool fitToScreen)
        {
            if ((int)size >= 0 && (int)size <= 2)
            {
                ACPSize = size;
            }
            FitToScreen = fitToScreen;
        }

        public static void SetDeviceDPI(int deviceDPI)
        {
            // For example, 144 DPI gives 1.5. A factor below 1 (under 96 DPI) or equal to the
            // current one leaves the sizes untouched.
            double newScaleFactor = deviceDPI / 96d;
            if (newScaleFactor < 1 || newScaleFactor == _scaleFactor) return;
            _scaleFactor = newScaleFactor;

            // The keys are copied first so the dictionary can be written while looping.
            foreach (ACPSize size in _windowSizes.Keys.ToList())
            {
                _windowSizes[size] = GetWindowSize(size);
            }
        }

        /// <summary>
        /// Each call creates a new Font that the caller owns.
        /// </summary>
        public static Font GetFont(this ACPSize size) => new Font(_fontFamily, GetFontSize(size));

        public static Font GetToolStripFont(this ACPSize size) => new Font(_toolStripFontFamily, GetToolStripFontSize(size));

        /// <summary>
        /// FontSizeConverter turns points into WPF device-independent units at 96/72, so the Small
        /// size of 10pt becomes about 13.33.
        /// </summary>
        public static double GetToolStripWPFFontSize(this ACPSize size) => (double)_fontSizeConverter.ConvertFrom($"{GetToolStripFontSize(size)}pt");

        public static Size GetRecommendedWindowSize(this ACPSize size) => _windowSizes[size];

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs on each MDI client resize and once on attach. It picks the largest size whose
        /// recommended window fits the client area, falling back to Small, then makes the maximized
        /// window at least as large as both the recommended size and the client area.
        /// </summary>
        private static void OnMdiClientSizeChanged(object sender, EventArgs e)
        {
            MdiClientSize = AccessManager.CUSIMDI.MdiClient.ClientSize;
            // The recommended sizes are already scaled by the device DPI, so IsCompatible
            // compares them with the client size as it is.
            _scaledMdiClientSize = MdiClientSize;

            // Max compares enum values; at scale 1 a 1300x850 client fits Medium (1274x796) but
            // not Large (1446x904), so Medium is chosen and the window becomes 1300x850.
            ACPSize maximizedACPSize = _windowSizes.Keys.Max(size => size.IsCompatible() ? size : ACPSize.Small);
            Size recommendedWindowSize = _windowSizes[maximizedACPSize];
            Size maximizedWindowSize = new Size(
                Math.Max(recommendedWindowSize.Width, MdiClientSize.Width),
                Math.Max(recommendedWindowSize.Height, MdiClientSize.Height)
            );

            // The event fires only when the chosen size or the window size actually changes, so
            // repeated resizes to the same area raise nothing.
            if (maximizedACPSize == MaximizedACPSize && maximizedWindowSize == MaximizedWindowSize)
                return;

            MaximizedACPSize = maximizedACPSize;
            MaximizedWindowSize = maximizedWindowSize;

            MaximizedSizeChanged?.Invoke(null, EventArgs.Empty);
        }

        private static bool IsCompatible(this ACPSize size)
        {
            Size recommendedSize = _windowSizes[size];
            return
                recommendedSize.Width <= _scaledMdiClientSize.Width &&
                recommendedSize.Height <= _scaledMdiClientSize.Height;
        }

        /// <summary>
        /// Point sizes per ACPSize; any other value yields 0.
        /// </summary>
        private static float GetFontSize(this ACPSize size)
        {
            float fontSize = 0;
            switch (size)
            {
                case ACPSize.Small:
                    fontSize = 8.25f;
                    break;
                case ACPSize.Medium:
                    fontSize = 10.5f;
                    break;
                case ACPSize.Large:
                    fontSize = 13f;
                    break;
            }
            return fontSize;
        }

        /// <summary>
        /// Small uses 10pt rather than 8.25pt; Medium and Large reuse the main font size.
        /// </summary>
        private static float GetToolStripFontSize(this ACPSize size)
        {
            float fontSize = 0;
            switch (size)
            {
                case ACPSize.Small:
                    fontSize = 10f;
                    break;
                case ACPSize.Medium:
                case ACPSize.Large:
                    fontSize = GetFontSize(size);
                    break;
            }
            return fontSize;
        }

        private static Size GetWindowSize(this ACPSize size)
        {
            // Height grows linearly with the font size and width is 1.6 times height, both
            // truncated; Small at scale 1 gives 699.75, so 1119x699.
            double pixelCount = (43 * GetFontSize(size) + 345) * _scaleFactor;
            return new Size((int)(1.6 * pixelCount), (int)pixelCount);
        }

        private static void AttachEventHandlers()
        {
            // Removing before adding keeps the handler from being subscribed twice.
            AccessManager.CUSIMDI.MdiClient.ClientSizeChanged -= OnMdiClientSizeChanged;
            AccessManager.CUSIMDI.MdiClient.ClientSizeChanged += OnMdiClientSizeChanged;
            OnMdiClientSizeChanged(null, EventArgs.Empty);
        }

        private static void DetachEventHandlers()
        {
            AccessManager.CUSIMDI.MdiClient.ClientSizeChanged -= OnMdiClientSizeChanged;
        }
        #endregion
    }
}
