using System.Collections;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class ServerFieldErrorTests
    {
        // A save the server refuses for named fields (the client's edit forms pass the refusal,
        // their error provider and themselves): each field's box is marked with its message, found
        // by its name or tag less the three-letter prefix, and the marked box first in tab order is
        // brought into view on its tab page.
        [Fact]
        public void RefusedFieldsAreMarkedAndTheFirstIsShownOnItsTab()
        {
            using (var form = new Form())
            using (var errors = new ErrorProvider())
            {
                var tabs = new TabControl();
                var general = new TabPage("General");
                var billing = new TabPage("Billing");
                var name = new TextBox { Name = "txtName", TabIndex = 4 };
                var cycle = new ComboBox { Name = "cmbBillCycle", Tag = "lblCycle", TabIndex = 1 };
                general.Controls.Add(name);
                billing.Controls.Add(cycle);
                tabs.TabPages.Add(general);
                tabs.TabPages.Add(billing);
                form.Controls.Add(tabs);

                var refusal = new FacadeException("Please correct the marked fields.")
                {
                    ListColumns = new Hashtable { { "Name", "Name is taken." }, { "Cycle", "Cycle is closed." }, { "Route", "Route is unknown." } }
                };

                Assert.Equal("Please correct the marked fields.", CustomMessage.Get(refusal, errors, form));
                Assert.Equal("Name is taken.", errors.GetError(name));
                Assert.Equal("Cycle is closed.", errors.GetError(cycle));
                Assert.Same(billing, tabs.SelectedTab);
            }
        }
    }
}
