/*
 * Turns the current skin's WinForms-style settings into WPF brushes for forms, tab pages and
 * unskinned controls. One shared instance follows the skin engine and keeps the latest skin
 * holder, replacing it under a lock whenever the engine reports a change. GetSkinPresentation
 * picks a builder by skin type. Each builder looks up the matching skin and converts it in
 * priority order: container painter output, then background image, then background colour. When a
 * piece is missing, system control brushes are used. Every brush it creates is frozen before it is
 * returned.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Skins.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NORDABEX.UMS.Client.Presentation.Common
{
    public class SkinPresentation : ISkinnable, INotifyPropertyChanged
    {
        private static SkinPresentation _Instance = null;
        public static SkinPresentation Instance
        {
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// Builds the single instance once, when the type is first used, so that the constructor's
        /// engine subscription happens exactly once.
        /// </summary>
        static SkinPresentation()
        {
            _Instance = new SkinPresentation();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private event EventHandler _skinChanged;
        public event EventHandler SkinChanged
        {
            add { }
            remove { }
        }

        private readonly object SkinLock = new object();
        /// <summary>
        /// Subscribes to skin changes and then applies the engine's current skin, so the holder is
        /// set before any caller asks for a presentation.
        /// </summary>
        private SkinPresentation()
        {
            SkinEngine.SkinChanged += SkinEngine_SkinChanged;
            (this as ISkinnable).SetSkin(SkinEngine.CurrentSkin);
        }

        private void SkinEngine_SkinChanged(object sender, SkinChangedEventArgs e)
        {
            (this as ISkinnable).SetSkin(e.SkinHolder);
        }

        /// <summary>
        /// Written only inside SkinLock. Readers copy it to a local without locking.
        /// </summary>
        private ISkinHolder CurrentSkinHolder;
        void ISkinnable.SetSkin(ISkinHolder holder)
        {
            // Keeps storing the holder and applying it together, so two skin changes arriving at
            // once cannot interleave.
            lock (this.SkinLock)
            {
                this.CurrentSkinHolder = holder;
                (this as ISkinnable).ApplySkin();
            }
        }


        void ISkinnable.ApplySkin()
        {
            Events.RaiseEvent(this, this._skinChanged);
        }

        /// <summary>
        /// Sizes matter only for Form and Tab skins, whose container painter renders at that pixel
        /// size. Any enum value not listed here throws NotImplementedException.
        /// </summary>
        public ControlSkinPresentation GetSkinPresentation(UMSSkinType SkinType, double ActualWidth, double ActualHeight)
        {
            switch (SkinType)
            {
                case UMSSkinType.None:
                    return this.CreateDefaultControlSkin();

                case UMSSkinType.Form:
                    return this.CreateFormSkin(ActualWidth, ActualHeight);

                case UMSSkinType.Tab:
                    return this.CreateTabSkin(ActualWidth, ActualHeight);

                default:
                    throw new NotImplementedException(SkinType.ToString());
            }
        }
        private ControlSkinPresentation CreateFormSkin(double ActualWidth, double ActualHeight)
        {
            // Reads the field once, so a concurrent SetSkin cannot swap the holder between the
            // null check and the lookup.
            ISkinHolder CurrentSkinHolder = this.CurrentSkinHolder;
            if (CurrentSkinHolder != null)
                return CreateSkinPresentation(CurrentSkinHolder.GetSkin(typeof(System.Windows.Forms.Form)) as IFormSkin,
                                            ActualWidth, ActualHeight);
            return CreateDefaultControlSkin();
        }

        private ControlSkinPresentation CreateTabSkin(double ActualWidth, double ActualHeight)
        {
            ISkinHolder CurrentSkinHolder = this.CurrentSkinHolder;
            if (CurrentSkinHolder != null)
                return CreateSkinPresentation(CurrentSkinHolder.GetSkin(typeof(System.Windows.Forms.TabPage)) as ITabPageSkin,
                                            ActualWidth, ActualHeight);
            return CreateDefaultControlSkin();
        }


        /// <summary>
        /// ControlSkin is null when no skin exists for the type, or when the as-cast fails. In both
        /// cases the system defaults are returned.
        /// </summary>
        private ControlSkinPresentation CreateSkinPresentation(IControlSkin ControlSkin, double ActualWidth, double ActualHeight) 
        {
            if (ControlSkin == null)
                return this.CreateDefaultControlSkin();

            ControlSkinPresentation Return = new ControlSkinPresentation()
            {
                BackgroundBrush = null,
                ForegroundBrush = null,
            };

            if (ControlSkin is NORDABEX.UMS.Skins.Interfaces.IContainer)
                Return.BackgroundBrush = this.GetContainerBrush(ControlSkin as NORDABEX.UMS.Skins.Interfaces.IContainer, ActualWidth, ActualHeight);

            // Falls back when the skin is not a container, or when the painter yielded nothing
            // because it is absent or the size is near zero.
            if (Return.BackgroundBrush == null)
                Return.BackgroundBrush = this.GetControlSkinBackgroundBrush(ControlSkin);
            Return.ForegroundBrush = this.GetControlSkinForegroundBrush(ControlSkin);

            return Return;
        }

        private System.Windows.Media.Brush GetControlSkinBackgroundBrush(IControlSkin ControlSkin)
        {
            if (ControlSkin == null)
                return null;

            // A background image takes priority over BackColor. The temporary Bitmap is disposed
            // once the brush has been built, and Freeze makes the brush immutable so it can be
            // shared across threads.
            if (ControlSkin.BackgroundImage != null)
            {
                using (System.Drawing.Bitmap Bimage = new System.Drawing.Bitmap(ControlSkin.BackgroundImage))
                {
                    System.Windows.Media.Brush Return = new System.Windows.Media.ImageBrush(Bimage.ToBitmapSource());
                    Return.Freeze();
                    return Return;
                }
            }
            if (!ControlSkin.BackColor.IsEmpty)
            {
                System.Windows.Media.Brush Return = new System.Windows.Media.SolidColorBrush(ControlSkin.BackColor.ToMediaColor());
                Return.Freeze();
                return Return;
            }
            return null;
        }

        private System.Windows.Media.Brush GetContainerBrush(NORDABEX.UMS.Skins.Interfaces.IContainer Container, double ActualWidth, double ActualHeight)
        {
            // Either dimension below 0.01 in absolute value yields null instead of a bitmap.
            if (Container == null || Container.Painter == null ||
                Math.Abs(ActualWidth) < 0.01 || Math.Abs(ActualHeight) < 0.01)
                return null;

            // Convert.ToInt32 rounds to the nearest integer, with ties going to the even value.
            // For example, 99.6 × 40.2 gives a 100 × 40 area, and 120.5 becomes 120.
            Rectangle DrawArea = new Rectangle(0, 0, Convert.ToInt32(ActualWidth), Convert.ToInt32(ActualHeight));
            using (System.Drawing.Bitmap Bimage = new System.Drawing.Bitmap(DrawArea.Width, DrawArea.Height))
            {
                using (System.Drawing.Graphics Graph = System.Drawing.Graphics.FromImage(Bimage))
                {
                    // The painter fills the whole area from the origin, so the brush matches the
                    // requested control size.
                    Container.Painter.Paint(Graph, DrawArea, null);
                }
                ImageBrush Return = new ImageBrush(Bimage.ToBitmapSource());
                Return.Freeze();
                return Return;
            }
        }


        /// <summary>
        /// Returns a non-null brush for any non-null skin. An empty ForeColor falls back to the
        /// system control-text brush.
        /// </summary>
        private System.Windows.Media.Brush GetControlSkinForegroundBrush(IControlSkin ControlSkin)
        {
            if (ControlSkin == null)
                return null;

            if (!ControlSkin.ForeColor.IsEmpty)
            {
                System.Windows.Media.Brush Return = new System.Windows.Media.SolidColorBrush(ControlSkin.ForeColor.ToMediaColor());
                Return.Freeze();
                return Return;
            }
            return System.Windows.SystemColors.ControlTextBrush;
        }

        /// <summary>
        /// Used whenever no skin holder, or no matching skin, is available.
        /// </summary>
        private ControlSkinPresentation CreateDefaultControlSkin()
        {
            return new ControlSkinPresentation()
            {
                BackgroundBrush = System.Windows.SystemColors.ControlBrush,
                ForegroundBrush = System.Windows.SystemColors.ControlTextBrush,
            };
        }

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Copying the delegate first prevents a null call if the last handler unsubscribes
            // after the check.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Passes the property name that Reflections.GetPropertyName resolves from the expression
        /// to the string overload.
        /// </summary>
        protected virtual void OnPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> PropertyExpression)
        {
            this.OnPropertyChanged(Reflections.GetPropertyName(PropertyExpression));
        }

    }

    /// <summary>
    /// Returned by value. ForegroundBrush from GetSkinPresentation is never null. BackgroundBrush
    /// is null only when a skin has no container output, no image and no back colour.
    /// </summary>
    public struct ControlSkinPresentation
    {
        public System.Windows.Media.Brush BackgroundBrush { get; set; }
        public System.Windows.Media.Brush ForegroundBrush { get; set; }

    }
}
