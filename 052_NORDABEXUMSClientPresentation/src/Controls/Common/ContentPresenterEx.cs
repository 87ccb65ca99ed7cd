/*
 * Lets code react once a ContentPresenter has applied its template, by raising TemplateApplied
 * through the Events helper right after the base call.
 */
using System;
using System.Windows.Controls;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation.Controls.Common
{
    public class ContentPresenterEx : ContentPresenter
    {
        public event EventHandler TemplateApplied;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Events.RaiseEvent(this, TemplateApplied);
        }
    }
}
