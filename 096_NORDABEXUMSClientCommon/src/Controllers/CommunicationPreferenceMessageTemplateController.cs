/*
 * Runs a modal dialog for choosing message templates for each communication activity and type,
 * either at company level (company ID above zero, property ID zero) or for a property. Show builds
 * the window and the controller, then calls Initialize. Initialize loads templates and preferences
 * through the AMS service, applies licensing, builds the view model, narrows each row's template
 * list and adds keyword entries that use sentinel IDs (Int32.MaxValue, Int32.MaxValue - 1).
 * PersistCore takes only the changed rows, turns those sentinel selections back into plain
 * template IDs on the models, and saves them in one call.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Client.Common.Views.Common;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Input;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Common.Controllers
{
	/// <summary>
	/// The generic argument is the view model this controller builds for itself in Initialize; it
	/// is not passed in by the caller.
	/// </summary>
	public class CommunicationPreferenceMessageTemplateController : UmsPersistController<SetupCommunicationPreferenceMessageTemplateViewModel>
	{
		#region Fields

		/// <summary>
		/// Zero means not set. _propertyID and _companyID together choose company or property scope
		/// in IsCompany, in the load call and in the save call.
		/// </summary>
		private int _propertyID;
		private int _companyID;
		private IUmsMessageService _uMsgSvc;

		#endregion

		/// <summary>
		/// The view binds to this command; each run receives the row whose automatic flag was
		/// toggled.
		/// </summary>
		public ICommand AutomaticCheckedChanged { get; private set; }

		/// <summary>
		/// Is System or Company Level Communication Preferences
		/// </summary>
		public bool IsCompany
		{
			get
			{
				// Example: company 5 with property 0 is company level; property 7 with any
				// company, or company 0 with property 0, is property level.
				return _companyID > 0 && _propertyID == 0;
			}
		}

		public CommunicationPreferenceMessageTemplateController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, 
			int propertyID, int companyID)
			: base(uView, uMsgSvc, uErrSvc)
		{
			_propertyID = propertyID;
			_companyID = companyID;
			_uMsgSvc = uMsgSvc;

			this.AutomaticCheckedChanged = new DelegateCommand<CommunicationPreferenceMessageTemplateViewModel>(OnAutomaticCheckChanged);
		}

		#region Methods
					
		/// <summary>
		/// Copies the toggled value to every row of the same activity, so all types of one activity
		/// (for example Email and SMS) stay alike. The toggled row matches too and gets its own
		/// value again.
		/// </summary>
		private void OnAutomaticCheckChanged(CommunicationPreferenceMessageTemplateViewModel commprefMessageTemplate)
		{
			ViewModel.CommunicationPreferenceMessageTemplates.Where(commMessage => commMessage.Activity == commprefMessageTemplate.Activity)
			                                                 .ForEach(commMessage => commMessage.IsAutomatic = commprefMessageTemplate.IsAutomatic);
		}
		
		#endregion Additions

		#region Initialization and Persistence

		public override bool Initialize()
		{
			// The result of TryExecute is returned; the lambda itself returns true only after the
			// view is bound.
			return TryExecute(() =>
			         {
							// get the messageTemplate
			              var messageTemplateCollection = new NORDABEX.Shared.Models.ModelCollection<MessageTemplate>();
			              // Templates are fetched for _companyID at both scopes, so a property
			              // sees its company's templates.
			              messageTemplateCollection.AddRange(RemoteObjects.Invoke<NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS.IAMSService, ModelCollection<NORDABEX.UMS.Shared.Models.AMS.MessageTemplate>>(
				              ams => ams.GetMessageTemplateModels(this._companyID)));

							// get the CommunicationPreferences for the selected entity
			              var communicationPreference = new NORDABEX.Shared.Models.ModelCollection<CommunicationPreferenceMessageTemplate>();
			              // The load passes either (company, 0) or (0, property), never both,
			              // matching the scope that IsCompany reports.
			              if (IsCompany)
			              {
				              communicationPreference.AddRange(RemoteObjects.Invoke<NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS.IAMSService, ModelCollection<NORDABEX.UMS.Shared.Models.AMS.CommunicationPreferenceMessageTemplate>>(
											ams => ams.GetCommunicationPreferenceMessageTemplateModels(_companyID, 0)));
			              }
			              else
			              {
				              communicationPreference.AddRange(RemoteObjects.Invoke<NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS.IAMSService, ModelCollection<NORDABEX.UMS.Shared.Models.AMS.CommunicationPreferenceMessageTemplate>>(
											ams => ams.GetCommunicationPreferenceMessageTemplateModels(0, _propertyID)));
			              }
			              
								// Turn off voice if not licensed
				              communicationPreference
				              .Where(mt => mt.Type.CommunicationTypeID == 2 /* Voice */)
				              .Do(mt => mt.IsEnabled = IsIvrLicensed);

								// Turn off SMS if not Licensed (IVR is forced to off when SMS is off so it will set all the way back to Email
				              communicationPreference
				              .Where(mt => mt.Type.CommunicationTypeID == 4 /* SMS */)
				              .Do(mt => mt.IsEnabled = IsSmsLicensed && IsIvrLicensed);

										// ViewModel
				              if (ViewModel == null)
				              {
					              // The view model is built only when none exists yet. On a later
					              // call the existing rows stay, and the preferences just fetched,
					              // with their licensing flags, are not applied to them.
					              ViewModel = new SetupCommunicationPreferenceMessageTemplateViewModel(
													new CommunicationPreferenceMessageTemplateViewModelCollection(
													    		  	communicationPreference.Select(mt => CommunicationPreferenceMessageTemplateViewModel.FromModel(mt))));
									}

								// Message Templates
				              ViewModel.MessageTemplates = new MessageTemplateViewModelCollection(messageTemplateCollection.Select(mt => MessageTemplateViewModel.FromModel(mt)));

								// Initiate View for Selection based on type
								FilterMessageTemplateSelection();
				              // Must run after FilterMessageTemplateSelection, because that method
				              // replaces each row's MessageTemplates list; keywords added before
				              // it would be lost.
				              AddNSFAutoPayEmailDiskTemplateSelection();

				              // Verify type of communication the entity will have
				              if (IsCompany)
				              {
					              // Add the Enum selections to the available selection
					              AddAskEachTimeTemplateSelection();
					              // Company scope gets both No default and Disabled (ID
					              // Int32.MaxValue). Property scope instead gets an Int32.MaxValue
					              // entry described as Use Company Default.
					              AddDisabledTemplateSelection();
				              }
				              else
				              {
					              // Add Company Default Enum Selection
					              AddCompanyDefaultTemplateSelection();
				              }

			              // Turn on Change tracking
			              ValidationEnabled = false;
			              // The data context is the controller, not the view model, so bindings
			              // reach both ViewModel and AutomaticCheckedChanged through it.
			              View.DataContext = this;
			              // Called last, after every selection change made while loading, so those
			              // changes are not reported as user edits.
			              ResetHasChanges();
			              return true;
			         });
		}

		/// <summary>
		/// Rows without HasChanges are never sent. Keyword selections are rewritten on the models,
		/// not on the view-model rows, before the single save call.
		/// </summary>
		protected override bool PersistCore()
		{
			return TryExecute(() =>
			              {
				              // ToModel runs once per changed row here; the fixes below change
				              // these models, and the rows on screen keep their keyword
				              // selections.
				              var models = (ViewModel.CommunicationPreferenceMessageTemplates.Where(p => p.HasChanges).Select(p => p.ToModel())).ToModelCollection();

				              // When no row changed, nothing is sent and the method still reports
				              // success.
				              if (models != null && models.Any())
				              {
									// Delete Option
				                  var removeList = models.Where(m => m.MessageTemplate.MessageTemplateID == Int32.MaxValue);

									// Workaround for None type coming up as Max value instead of 0.
				                  var dontUseList = models.Where(m => m.AskEachTime && // Ask Each Time 
								      string.Equals(m.MessageTemplate.Code, "No default") // Named No Default
								      && m.MessageTemplate.MessageTemplateID == 0); // Set to None
					              
									// If any no default
					              if (dontUseList.Any())
					              {
					                  // For each No default row the ID is first reset to 0. It
					                  // then takes the first ID in the matching activity/type
					                  // row's list that is neither 0 nor Int32.MaxValue. If none
					                  // is found, it takes the first loaded template's ID.
					                  // Example: list IDs {0, 12, Int32.MaxValue} give 12; {0,
					                  // Int32.MaxValue} give 0 and then the first ID in
					                  // ViewModel.MessageTemplates.
					                  dontUseList.Do(dtnd => {
										// Order Matters, must be called before first
																      dtnd.MessageTemplate.MessageTemplateID = 0;
										// if a selection exists check for format match
																	var mts = ViewModel.CommunicationPreferenceMessageTemplates.Where(cpt => cpt.ToModel().Activity.CommunicationActivityID == dtnd.Activity.CommunicationActivityID &&
																							cpt.ToModel().Type.CommunicationTypeID == dtnd.Type.CommunicationTypeID).Select( cp => cp.MessageTemplates).FirstOrDefault();

																	// mts is null when no row matches the activity and
																	// type, or when that row has no list; the ID then
																	// stays 0 until the fallback below.
																	if (mts != null)
																	{
																		// Where never returns null, so FirstOrDefault
																		// decides the result: 0 when no real ID remains.
																		var ids = mts.Select(ct => ct.MessageTemplateID).Where(id => ((id != Int32.MaxValue) && (id != 0)));

																		dtnd.MessageTemplate.MessageTemplateID = (ids != null) ? ids.FirstOrDefault() : 0; // Order Matters
																	}

																	if (dtnd.MessageTemplate.MessageTemplateID == 0)
																	{
																		// The fallback is the first loaded template, or 0
																		// when none were loaded.
																		dtnd.MessageTemplate.MessageTemplateID = ViewModel.MessageTemplates.Select(mt => mt.MessageTemplateID).FirstOrDefault(); // Order Matters
																	}
					                  });
					              }

								// clear Option types if deligated
					              if (removeList.Any())
					              {
					                  // removeList is a deferred query and is evaluated only at
					                  // this point, after the No default rows were rewritten. Any
					                  // model still holding Int32.MaxValue (Disabled or Use
					                  // Company Default) is saved with ID 0.
					                  removeList.Do(mo => {
										mo.MessageTemplate.MessageTemplateID = 0;
					                });
					              }

									// Save Communication Prefs to DB
								 var maybePropertyID = IsCompany ? (int?) null : _propertyID;

				                  // Company scope sends a null property ID and property scope
				                  // sends _propertyID; _companyID is passed in both cases,
				                  // together with the current user's ID.
				                  WcfFactoryController.Invoke<NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS.IAMSService>(
						          ams => ams.SaveCommunicationPreferenceMessageTemplates(models, AccessManager.UserIDNo, _companyID, maybePropertyID));
				              }
				              return true;
			              });
		}

		/// <summary>
		/// There is nothing to reload, so this always reports success.
		/// </summary>
		protected override bool RefreshCore()
		{
			return true;
		}

		#endregion

		#region FeatureLicaningHandlers

		/// <summary>
		/// Voice rows are enabled only with this license, and SMS rows need it as well as
		/// IsSmsLicensed.
		/// </summary>
		private bool IsIvrLicensed { get { return LicensingManager.Instance.IsAMSInterfaceLicensed; } }

		private bool IsSmsLicensed { get { return LicensingManager.Instance.IsMobileMessagingServiceLicensed; } }

		#endregion

		#region Drop down ratio

		/// <summary>
		/// Rebuilds every row's list from the loaded templates, so it has to run before any keyword
		/// entries are added.
		/// </summary>
		private void FilterMessageTemplateSelection()
		{
			// Show Only templates with the same Message Transport
			ViewModel.CommunicationPreferenceMessageTemplates
			         .Do(messageTemplateVm =>
			             {
				             // A row keeps the templates whose IsEmail equals "this row's type is
				             // Email", plus any template with ID 0. Example: an SMS row gets the
				             // non-email templates and an Email row gets the email ones.
				             messageTemplateVm.MessageTemplates = new MessageTemplateViewModelCollection(ViewModel.MessageTemplates.Where(mt => (mt.IsEmail == (messageTemplateVm.Type.CommunicationTypeID == 1 /* Email */)) || mt.MessageTemplateID == 0));
			             });
		}
        /// <summary>
        /// Add the 'Disk Template' Keyword Choice to the NSF and Outgoing Emails message template choice
        /// </summary>
        private void AddNSFAutoPayEmailDiskTemplateSelection()
        {
            // Retrieve the setting status of the two System Settings.
            var templateAvailability = RemoteObjects.Invoke<ISetting, ModelCollection<SystemSettingDiskTemplateAvailability>>(r => 
                r.GetSystemSettingDiskTemplateAvailability(  SystemSettingConstants.EMAIL_AUTO_PAY_NSF_USE_TEMPLATE, 
                                                                                        SystemSettingConstants.EMAIL_OUT_USE_DISK_TEMPLATE));

            // Only Email rows of activities 6 and 5 are changed. The null-conditional chain skips
            // the whole step when ViewModel or its rows are null.
            ViewModel?.CommunicationPreferenceMessageTemplates?
                .Where(commPref => (commPref.Activity.CommunicationActivityID == 6 /* AutoPayFailed */
                                    || commPref.Activity.CommunicationActivityID == 5 /* NSF */)
                                    && commPref.Type.CommunicationTypeID == 1 /* Email */)
                .Do(preference =>
                {
                    // Activity 6 reads the EMAIL_AUTO_PAY_NSF_USE_TEMPLATE setting and activity 5
                    // reads EMAIL_OUT_USE_DISK_TEMPLATE. A missing setting, or a null result,
                    // leaves both flags below false.
                    var template = templateAvailability?
                                    .FirstOrDefault(setting => preference.Activity.CommunicationActivityID == 6 /* AutoPayFailed */ ?
                                        setting.SystemSettingType == SystemSettingConstants.EMAIL_AUTO_PAY_NSF_USE_TEMPLATE :
                                        setting.SystemSettingType == SystemSettingConstants.EMAIL_OUT_USE_DISK_TEMPLATE);
                    
                    // Can only use the Diskimplate option if the settings are enabled
                    preference.IsDiskTemplate = template?.HasSettingValue ?? false;
                    
                    // Can only use the Diskimplate option if the disk template exist
                    preference.HasDiskTemplate = template?.HasDiskTemplate ?? false;

                    // If the use and template exist, add the keyword to the available options
                    if (preference.IsDiskTemplate && preference.HasDiskTemplate)
                    {
                        // Int32.MaxValue - 1 keeps this keyword apart from the Int32.MaxValue
                        // entries that PersistCore clears. The row's current selection is replaced
                        // by this entry.
                        preference.MessageTemplate = new MessageTemplateViewModel()
                        {
                            MessageTemplateID = Int32.MaxValue - 1,
                            Code = "Disk Template",
                            Description = "Set in Server Configuration",
                            IsEmail = true
                        };

                        // A row without a list gets a one-item list; otherwise the keyword is
                        // added to the end of its existing list.
                        if (preference.MessageTemplates == null)
                        {
                            preference.MessageTemplates = new MessageTemplateViewModelCollection(
                                new List<MessageTemplateViewModel>()
                            {
                                preference.MessageTemplate
                            });
                        }
                        else
                        {
                            preference.MessageTemplates.Add(preference.MessageTemplate);
                        }
                    }
                });
        }

		/// <summary>
		/// Add the 'Ask Each Time' Keyword Choice to the Message template selection
		/// </summary>
		private void AddAskEachTimeTemplateSelection()
		{			
			// Only activities 1 and 2 receive the entry. It copies the row's current template ID,
			// so choosing it keeps the stored ID until PersistCore rewrites it.
			ViewModel.CommunicationPreferenceMessageTemplates
				// match on Response and Delinquent
			         .Where(cpmt => cpmt.Activity.CommunicationActivityID == 1 || cpmt.Activity.CommunicationActivityID == 2)
			         .Do(messageTemplateVm =>
			             {
				             // Both branches add the same entry; they differ only in whether a
				             // list already exists.
				             if (messageTemplateVm.MessageTemplates != null)
				             {
									// Add to Available Keywords or less create the list and add it.
					             messageTemplateVm.MessageTemplates.Add(new MessageTemplateViewModel()
							     {
									 MessageTemplateID = messageTemplateVm.MessageTemplate.MessageTemplateID, // Array order is critical, must be set before MessageTemplate
							    	 Code = "No default",
							         Description = "Ask each time",
							         IsEmail = (messageTemplateVm.Type.CommunicationTypeID == 1 /* Email */)
							     });
				             }
				             else
				             {
					             // only way to be null is if it is a company setting.
					             messageTemplateVm.MessageTemplates = new MessageTemplateViewModelCollection(new NORDABEX.Shared.Models.ModelCollection<MessageTemplateViewModel>()
					             {
							     	new MessageTemplateViewModel()
							         {
										 // The ID is read from the row's selection at the moment
										 // the entry is built, before the second pass below
										 // changes that selection.
										 MessageTemplateID = messageTemplateVm.MessageTemplate.MessageTemplateID, // Array order is critical, must be set before MessageTemplate
							         	Code = "No default",
							         	Description = "Ask each time",
							        	IsEmail = (messageTemplateVm.Type.CommunicationTypeID == 1 /* Email */)
							         }
					             });
				             }
			             });

			// Rows with AskEachTime and a nonzero ID are switched to their No default entry. For
			// rows outside activities 1 and 2 no such entry exists, and FirstOrDefault sets the
			// selection to null.
			ViewModel.CommunicationPreferenceMessageTemplates
			         .Where(mt => mt.AskEachTime && mt.MessageTemplate.MessageTemplateID != 0)
			         .Do(smt => smt.MessageTemplate = smt.MessageTemplates.Where(mts => string.Equals(mts.Code, "No default")).FirstOrDefault());
		}

		/// <summary>
		/// Add the 'Disabled' Keyword Choice to the Message template selection
		/// </summary>
		private void AddDisabledTemplateSelection()
		{
			// Every row gets this entry, whatever its activity. Its Int32.MaxValue ID makes
			// PersistCore save the choice as 0.
			ViewModel.CommunicationPreferenceMessageTemplates
			         .Do(messageTemplateVm =>
			             {
				             // Both branches add the same Disabled entry; they differ only in
				             // whether a list already exists.
				             if (messageTemplateVm.MessageTemplates != null)
				             {
					             messageTemplateVm.MessageTemplates.Add(new MessageTemplateViewModel()
					                                                    {
					                                                    	MessageTemplateID = Int32.MaxValue,
					                                                    	Code = "Disabled",
					                                                    	Description = "No Communication",
					                                                    	IsEmail = (messageTemplateVm.Type.CommunicationTypeID == 1 /* Email */)
					                                                    });
				             }
				             else
				             {
					             // only way to be null is if it is a company setting.
					             messageTemplateVm.MessageTemplates =
						             new MessageTemplateViewModelCollection(new NORDABEX.Shared.Models.ModelCollection<MessageTemplateViewModel>()
						                                                    {
						                                                    	new MessageTemplateViewModel()
						                                                    	{
						                                                    		MessageTemplateID = Int32.MaxValue,
						                                                    		Code = "Disabled",
						                                                    		Description = "No Communication",
						                                                    		IsEmail = (messageTemplateVm.Type.CommunicationTypeID == 1 /* Email */)
						                                                    	}
						                                                    });
				             }
			             });
			// Only an AskEachTime row with ID 0 and a blank code and description is shown as
			// Disabled. An ID 0 row that already has a code keeps its selection.
			ViewModel.CommunicationPreferenceMessageTemplates
			         .Where(mt => mt.AskEachTime && 
									mt.MessageTemplate.MessageTemplateID == 0  && 
									string.IsNullOrEmpty(mt.MessageTemplate.Code) && 
									string.IsNullOrEmpty(mt.MessageTemplate.Description))
			         .Do(smt => smt.MessageTemplate = smt.MessageTemplates.Where(mts => string.Equals(mts.Code, "Disabled")).FirstOrDefault());
		}

		/// <summary>
		/// Add the 'Company Default' Keyword Choice to the Message template selection
		/// </summary>
		private void AddCompanyDefaultTemplateSelection()
		{
			// Same steps as the Disabled helper, but the description is Use Company Default.
			// Because it shares the Int32.MaxValue ID, PersistCore saves it as 0.
			ViewModel.CommunicationPreferenceMessageTemplates
			         .Do(messageTemplateVm =>
			             {
				             // Both branches add the same entry; they differ only in whether a
				             // list already exists.
				             if (messageTemplateVm.MessageTemplates != null)
				             {
					             messageTemplateVm.MessageTemplates.Add(new MessageTemplateViewModel()
					                                                    {
					                                                    	MessageTemplateID = Int32.MaxValue,
					                                                    	Code = "Disabled",
					                                                    	Description = "Use Company Default",
					                                                    	IsEmail = (messageTemplateVm.Type.CommunicationTypeID == 1 /* Email */)
					                                                    });
				             }
				             else
				             {
					             // only way to be null is if it is a company setting.
					             messageTemplateVm.MessageTemplates =
						             new MessageTemplateViewModelCollection(new NORDABEX.Shared.Models.ModelCollection<MessageTemplateViewModel>()
						                                                    {
						                                                    	new MessageTemplateViewModel()
						                                                    	{
						                                                    		MessageTemplateID = Int32.MaxValue,
						                                                    		Code = "Disabled",
						                                                    		Description = "Use Company Default",
						                                                    		IsEmail = (messageTemplateVm.Type.CommunicationTypeID == 1 /* Email */)
						                                                    	}
						                                                    });
				             }
			             });
			// The entry is found by its Disabled code, so rows with AskEachTime, ID 0 and blank
			// text are switched to the Use Company Default entry.
			ViewModel.CommunicationPreferenceMessageTemplates
			         .Where(mt => mt.AskEachTime && 
									mt.MessageTemplate.MessageTemplateID == 0 && 
									string.IsNullOrEmpty(mt.MessageTemplate.Code) && 
									string.IsNullOrEmpty(mt.MessageTemplate.Description))
			         .Do(smt => smt.MessageTemplate = smt.MessageTemplates.Where(mts => string.Equals(mts.Code, "Disabled")).FirstOrDefault());
		}

		#endregion

		/// <summary>
		/// Blocks the caller until the dialog closes; saving happens through the base persistence
		/// flow while the window is open.
		/// </summary>
		public static void Show(IWin32Window owner, int propertyID, int companyID)
		{
			var view = new CommunicationPreferenceMessageTemplateWindow();
			
			// The message service wraps the new window, and the error service is created with
			// null.
			var controller = new CommunicationPreferenceMessageTemplateController(view.View, new UmsMessageService(view), new UmsErrorService(null),
				                                  propertyID, companyID);

			view.DataContext = controller;
			view.Title = ResourceHolder.GetString("SetupCommunicationPrefMessageTemplate");
			view.OwnerForm = owner;

			// Must run before ShowDialog, because it builds the view model and sets the view's
			// data context that the window binds to.
			controller.Initialize();
			view.ShowDialog();
		}
	}
}
