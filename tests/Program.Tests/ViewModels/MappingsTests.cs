/*
 * Checks the AutoMapper maps that Mappings.Create registers on the static Mapper. The static
 * constructor configures the Mapper once for the class, and every test relies on that process-wide
 * setup. The tests take a backflow test result to its view model and back, and move an inventory
 * item with nested members through a generic test result in both directions. They also build typed
 * view-model collections from model arrays and reset an edited attachment from its model.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Inventory;
using Xunit;

namespace Program.Tests.ViewModels
{
    public class MappingsTests
    {
        // The client start runs Create once; the static Mapper serves every FromModel/ToModel. It
        // takes one initialization per process, so it is reset first in case another test set it up.
        static MappingsTests()
        {
            AutoMapper.Mapper.Reset();
            Mappings.Create();
        }

        [Fact]
        public void CreateGivesMapsThatCarryAModelThroughItsViewModelAndBack()
        {
            // Distinct non-zero values and a non-null nested BackflowTested let each assertion
            // tell a mapped value from a default one.
            var model = new BackflowTestResult
            {
                BackflowTestingResultID = 12,
                OpenPSI = 4.5m,
                ClosePSI = 1.25m,
                BackflowTested = new InventoryItemBackflow()
            };

            var viewModel = BackflowTestResultVM.FromModel(model);
            Assert.Equal(12, viewModel.BackflowTestingResultID);
            Assert.Equal(4.5m, viewModel.OpenPSI);
            Assert.NotNull(viewModel.BackflowTested);
            // Filling from a model must not count as an edit.
            Assert.False(viewModel.HasChanges);

            // Only ClosePSI is edited. The model built by ToModel must carry the new 2m instead of
            // 1.25m, and keep the unedited id 12 and the nested object.
            viewModel.ClosePSI = 2m;
            var back = viewModel.ToModel();
            Assert.Equal(12, back.BackflowTestingResultID);
            Assert.Equal(2m, back.ClosePSI);
            Assert.NotNull(back.BackflowTested);
        }
    

        [Fact]
        public void ATestResultCarriesItsItemWithTheMembersThatHaveViewModelsOfTheirOwn()
        {
            // A test result opens with its item mapped to view models (FromModel) and takes the
            // item of a chosen installation back through ToModel; the item's transmitter, registers,
            // notes with attachments, UDCs and custom fields, and its type's custom fields and templates, each need
            // their own maps.
            var item = new InventoryItem
            {
                InventoryItemType = new InventoryItemType
                {
                    InventoryModelCustomFields = new ModelCollection<CustomFieldMaster> { new CustomFieldMaster { CustomFieldName = "Size" } },
                    CompositeItemTemplates = new ModelCollection<CompositeItemTemplate>
                    {
                        new CompositeItemTemplate { PrimaryInventoryItemType = new InventoryItemType(), SecondaryInventoryItemType = new InventoryItemType() }
                    }
                },
                InventoryItemTransmitter = new InventoryItemTransmitter { Transponder = "123456" },
                InventoryItemMeterRegisters = new ModelCollection<InventoryItemMeterRegister> { new InventoryItemMeterRegister() },
                InventoryItemNotes = new ModelCollection<InventoryItemNote>
                {
                    new InventoryItemNote { Attachments = new ModelCollection<Document> { new Document() } }
                },
                InventoryItemUDCs = new ModelCollection<InventoryItemUDC> { new InventoryItemUDC() },
                CustomFields = new ModelCollection<CustomFieldLink> { new CustomFieldLink() }
            };

            // The constructor turns the item and its nested members into view models; each
            // assertion reaches through a different nested map: transmitter, note attachments and
            // type custom fields.
            var testResult = new GenericTestResultViewModel(new GenericTestResult { ItemTested = item });
            Assert.Equal("123456", testResult.ItemTested.InventoryItemTransmitter.Transponder);
            Assert.Single(testResult.ItemTested.InventoryItemNotes[0].Attachments);
            Assert.Equal("Size", testResult.ItemTested.InventoryItemType.InventoryModelCustomFields[0].CustomFieldName);

            // Assigning an item view model and reading Model maps the item back. NotSame shows
            // that a new InventoryItem is built rather than the original returned, and the
            // single-element checks show each nested collection survives the trip.
            testResult.ItemTested = new InventoryItemViewModel(item);
            var itemTested = testResult.Model.ItemTested;
            Assert.NotSame(item, itemTested);
            Assert.Equal("123456", itemTested.InventoryItemTransmitter.Transponder);
            Assert.Single(itemTested.InventoryItemMeterRegisters);
            Assert.Single(itemTested.InventoryItemUDCs);
            Assert.Single(itemTested.CustomFields);
            Assert.Single(itemTested.InventoryItemType.CompositeItemTemplates);
        }

        [Fact]
        public void ACollectionBuiltFromModelsHoldsEachModelsValues()
        {
            // Each collection type is built from a one-element model array, and the key of its
            // first view model is read back.
            var values = new object[]
            {
                new MessageTemplateViewModelCollection(new[] { new MessageTemplate { MessageTemplateID = 7 } })[0].MessageTemplateID,
                new CommunicationPreferenceActivityViewModelCollection(new[] { new CommunicationPreferenceActivity { CommunicationActivityID = 7 } })[0].CommunicationActivityID,
                new CommunicationPreferenceTypeViewModelCollection(new[] { new CommunicationPreferenceType { CommunicationTypeID = 7 } })[0].CommunicationTypeID,
                new PhoneTypeViewModelCollection(new[] { new PhoneType { PhoneTypeID = 7 } })[0].PhoneTypeID,
                new UserReportViewModelCollection(new[] { new UserReport { UserReportID = 7 } })[0].UserReportID,
                new HazardLevelViewModelCollection(new[] { new HazardLevel { HazardLevelID = 7 } })[0].HazardLevelID,
                new CommunicationPreferenceViewModelCollection(new[] { new CommunicationPreference { PersonID = 7 } })[0].PersonID,
                new CommunicationPreferenceMessageTemplateViewModelCollection(new[] { new CommunicationPreferenceMessageTemplate { IsAutomatic = true } })[0].IsAutomatic
            };
            // The values are compared as boxed objects, so each property must keep its model's
            // type: an int 7 mapped to a long, for example, would not equal the expected int 7.
            Assert.Equal(new object[] { 7, 7, 7, 7, 7, 7, 7, true }, values);
        }

        [Fact]
        public void ResetFromModelDiscardsAnAttachmentsEditedTypeAndLeavesTheRecordsType()
        {
            var type = new DocumentType { DocumentTypeID = 3, DocumentCode = "NOTE" };
            // The document's type has id 3 and code NOTE; both are then edited on the view model
            // to 4 and PHOTO.
            var attachment = new InventoryItemDocumentViewModel(new Document { DocumentType = type });

            attachment.DocumentCode = "PHOTO";
            attachment.DocumentTypeID = 4;
            // After ResetFromModel the assertions expect both edits dropped, with code NOTE and id
            // 3 again.
            attachment.ResetFromModel();

            Assert.Equal("NOTE", attachment.DocumentCode);
            Assert.Equal(3, attachment.DocumentTypeID);
        }
    }
}
