/*
 * Runs a multi-page wizard dialog driven by a WizardFormViewModel. Assigning ViewModel binds the
 * caption and logo, builds a hidden page control for each page model whose type a subclass has
 * mapped, and subscribes to the view model's events. Later changes to PageModels add or remove
 * page controls, and a change of ActivePageModel rebinds the header labels and the Back, Next,
 * Finish and Cancel buttons to the new page and recomputes their visibility. Button clicks are
 * forwarded to MoveNext, MoveBack or GetValidateFinish, and every close path sets DialogResult on
 * both the form and the view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Controls.Wizards;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Forms.Wizards
{
  /// <summary>
  /// The constructor is protected, so only subclasses can create the form; they supply the page
  /// model to page control mapping by overriding RegisterPageControlTypesCore.
  /// </summary>
  public class WizardForm : NordabexBaseForm
  {
    #region Member Variables

    private WizardFormViewModel _ViewModel;

    private Panel _TopMargin;
    private Panel _PageTitleRegion;
    private Panel _PageDescriptionRegion;
    private Label _PageDescription;
    private Panel _LogoRegion;
    private PictureBox _Logo;
    private Panel _HeaderLineRegion;
    private Label _HeaderLine;
    private Label _PageTitle;

    private NordabexPanel _PageRegion;
    private NordabexTableLayoutPanel _BottomMargin;
    private NordabexPanel _ButtonSpringPanel;
    private NordabexButtonBase _BackButton;
    private NordabexButtonBase _NextButton;
    private NordabexButtonBase _FinishButton;
    private IContainer components;
    private NordabexButtonBase _CancelButton;

    /// <summary>
    /// Keyed by the exact runtime type of a page view model, because AddPageControl looks up
    /// PageModel.GetType(), so a control registered for a base page type does not match a derived
    /// one.
    /// </summary>
    private readonly Dictionary<System.Type, System.Type> PageModelControlTypes;
    #endregion


    #region Properties

    public WizardFormViewModel ViewModel
    {
      get
      {
        return _ViewModel;
      }
      // The old model is unbound before the new one is bound, so its events stop reaching this
      // form and its Owner and SyncObject are cleared; assigning null only unbinds, and
      // reassigning the same instance rebinds it.
      set
      {
        if (_ViewModel != null)
        {
          ClearDataBindings(_ViewModel);
        }

        _ViewModel = value;

        if (_ViewModel != null)
        {
          SetDataBindings(_ViewModel);
        }
      }
    }
    #endregion


    #region Constructors

    protected WizardForm()
      : base()
    {
      this.InitializeComponent();

      this.PageModelControlTypes = new Dictionary<System.Type, System.Type>();

      // Handlers are attached after InitializeComponent because the buttons exist only once it has
      // run.
      this._BackButton.Click += this.Back_Click;
      this._NextButton.Click += this.Next_Click;
      this._FinishButton.Click += this.Finish_Click;
      _CancelButton.Click += Cancel_Click;
    }
    #endregion


    #region Controls

    /// <summary>
    /// _PageRegion is added first and docked Fill, so the top and bottom bars claim their edges and
    /// the page area gets the rest; column 0 of _BottomMargin takes 100 percent, pushing the four
    /// buttons to the right.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this._TopMargin = new Panel();
        this._PageDescriptionRegion = new Panel();
        this._PageDescription = new Label();
        this._PageTitleRegion = new Panel();
        this._PageTitle = new Label();
        this._LogoRegion = new Panel();
        this._Logo = new PictureBox();
        this._HeaderLineRegion = new Panel();
        this._HeaderLine = new Label();
        this._PageRegion = new NordabexPanel(this.components);
        this._BottomMargin = new NordabexTableLayoutPanel();
        this._ButtonSpringPanel = new NordabexPanel(this.components);
        this._BackButton = new NordabexButtonBase();
        this._NextButton = new NordabexButtonBase();
        this._FinishButton = new NordabexButtonBase();
        this._CancelButton = new NordabexButtonBase();
        this._TopMargin.SuspendLayout();
        this._PageDescriptionRegion.SuspendLayout();
        this._PageTitleRegion.SuspendLayout();
        this._LogoRegion.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._Logo)).BeginInit();
        this._HeaderLineRegion.SuspendLayout();
        this._BottomMargin.SuspendLayout();
        base.SuspendLayout();
        // 
        // _TopMargin
        // 
        this._TopMargin.BackColor = System.Drawing.Color.White;
        this._TopMargin.Controls.Add(this._PageDescriptionRegion);
        this._TopMargin.Controls.Add(this._PageTitleRegion);
        this._TopMargin.Controls.Add(this._LogoRegion);
        this._TopMargin.Controls.Add(this._HeaderLineRegion);
        this._TopMargin.Dock = System.Windows.Forms.DockStyle.Top;
        this._TopMargin.Location = new Point(0, 0);
        this._TopMargin.Name = "_TopMargin";
        this._TopMargin.Size = new Size(707, 94);
        this._TopMargin.TabIndex = 0;
        // 
        // _PageDescriptionRegion
        // 
        this._PageDescriptionRegion.AutoSize = true;
        this._PageDescriptionRegion.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this._PageDescriptionRegion.Controls.Add(this._PageDescription);
        this._PageDescriptionRegion.Dock = System.Windows.Forms.DockStyle.Top;
        this._PageDescriptionRegion.Location = new Point(200, 30);
        this._PageDescriptionRegion.Name = "_PageDescriptionRegion";
        this._PageDescriptionRegion.Padding = new System.Windows.Forms.Padding(5);
        this._PageDescriptionRegion.Size = new Size(507, 23);
        this._PageDescriptionRegion.TabIndex = 0;
        // 
        // _PageDescription
        // 
        this._PageDescription.AutoSize = true;
        this._PageDescription.Dock = System.Windows.Forms.DockStyle.Fill;
        this._PageDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this._PageDescription.Location = new Point(5, 5);
        this._PageDescription.Name = "_PageDescription";
        this._PageDescription.Size = new Size(88, 13);
        this._PageDescription.TabIndex = 0;
        this._PageDescription.Text = "Page Description";
        // 
        // _PageTitleRegion
        // 
        this._PageTitleRegion.AutoSize = true;
        this._PageTitleRegion.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this._PageTitleRegion.Controls.Add(this._PageTitle);
        this._PageTitleRegion.Dock = System.Windows.Forms.DockStyle.Top;
        this._PageTitleRegion.Location = new Point(200, 0);
        this._PageTitleRegion.Name = "_PageTitleRegion";
        this._PageTitleRegion.Padding = new System.Windows.Forms.Padding(5);
        this._PageTitleRegion.Size = new Size(507, 30);
        this._PageTitleRegion.TabIndex = 1;
        // 
        // _PageTitle
        // 
        this._PageTitle.AutoSize = true;
        this._PageTitle.Dock = System.Windows.Forms.DockStyle.Fill;
        this._PageTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this._PageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._PageTitle.Location = new Point(5, 5);
        this._PageTitle.Margin = new System.Windows.Forms.Padding(10, 10, 0, 5);
        this._PageTitle.Name = "_PageTitle";
        this._PageTitle.Size = new Size(89, 20);
        this._PageTitle.TabIndex = 0;
        this._PageTitle.Text = "Page Title";
        // 
        // _LogoRegion
        // 
        this._LogoRegion.Controls.Add(this._Logo);
        this._LogoRegion.Dock = System.Windows.Forms.DockStyle.Left;
        this._LogoRegion.Location = new Point(0, 0);
        this._LogoRegion.Name = "_LogoRegion";
        this._LogoRegion.Size = new Size(200, 92);
        this._LogoRegion.TabIndex = 2;
        // 
        // _Logo
        // 
        this._Logo.Dock = System.Windows.Forms.DockStyle.Fill;
        this._Logo.Location = new Point(0, 0);
        this._Logo.Margin = new System.Windows.Forms.Padding(5);
        this._Logo.Name = "_Logo";
        this._Logo.Padding = new System.Windows.Forms.Padding(5);
        this._Logo.Size = new Size(200, 92);
        this._Logo.SizeMode = PictureBoxSizeMode.Zoom;
        this._Logo.TabIndex = 0;
        this._Logo.TabStop = false;
        // 
        // _HeaderLineRegion
        // 
        this._HeaderLineRegion.Controls.Add(this._HeaderLine);
        this._HeaderLineRegion.Dock = System.Windows.Forms.DockStyle.Bottom;
        this._HeaderLineRegion.Location = new Point(0, 92);
        this._HeaderLineRegion.Name = "_HeaderLineRegion";
        this._HeaderLineRegion.Size = new Size(707, 2);
        this._HeaderLineRegion.TabIndex = 3;
        // 
        // _HeaderLine
        // 
        this._HeaderLine.BorderStyle = BorderStyle.FixedSingle;
        this._HeaderLine.Dock = System.Windows.Forms.DockStyle.Fill;
        this._HeaderLine.Location = new Point(0, 0);
        this._HeaderLine.Name = "_HeaderLine";
        this._HeaderLine.Size = new Size(707, 2);
        this._HeaderLine.TabIndex = 0;
        // 
        // _PageRegion
        // 
        this._PageRegion.Dock = System.Windows.Forms.DockStyle.Fill;
        this._PageRegion.Location = new Point(0, 94);
        this._PageRegion.Name = "_PageRegion";
        this._PageRegion.Padding = new System.Windows.Forms.Padding(5);
        this._PageRegion.Size = new Size(707, 333);
        this._PageRegion.TabIndex = 0;
        // 
        // _BottomMargin
        // 
        this._BottomMargin.ColumnCount = 5;
        this._BottomMargin.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this._BottomMargin.ColumnStyles.Add(new ColumnStyle());
        this._BottomMargin.ColumnStyles.Add(new ColumnStyle());
        this._BottomMargin.ColumnStyles.Add(new ColumnStyle());
        this._BottomMargin.ColumnStyles.Add(new ColumnStyle());
        this._BottomMargin.Controls.Add(this._ButtonSpringPanel, 0, 0);
        this._BottomMargin.Controls.Add(this._BackButton, 1, 0);
        this._BottomMargin.Controls.Add(this._NextButton, 2, 0);
        this._BottomMargin.Controls.Add(this._FinishButton, 3, 0);
        this._BottomMargin.Controls.Add(this._CancelButton, 4, 0);
        this._BottomMargin.Dock = System.Windows.Forms.DockStyle.Bottom;
        this._BottomMargin.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
        this._BottomMargin.Location = new Point(0, 427);
        this._BottomMargin.Name = "_BottomMargin";
        this._BottomMargin.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
        this._BottomMargin.RowCount = 1;
        this._BottomMargin.RowStyles.Add(new RowStyle());
        this._BottomMargin.Size = new Size(707, 45);
        this._BottomMargin.TabIndex = 0;
        // 
        // _ButtonSpringPanel
        // 
        this._ButtonSpringPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this._ButtonSpringPanel.Location = new Point(15, 5);
        this._ButtonSpringPanel.Margin = new System.Windows.Forms.Padding(5);
        this._ButtonSpringPanel.Name = "_ButtonSpringPanel";
        this._ButtonSpringPanel.Size = new Size(337, 35);
        this._ButtonSpringPanel.TabIndex = 0;
        // 
        // _BackButton
        // 
        this._BackButton.Dock = System.Windows.Forms.DockStyle.Fill;
        this._BackButton.IsLabelFromResource = false;
        this._BackButton.Location = new Point(362, 10);
        this._BackButton.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
        this._BackButton.Name = "_BackButton";
        this._BackButton.ParentElement = null;
        this._BackButton.Size = new Size(75, 25);
        this._BackButton.TabIndex = 0;
        this._BackButton.Tag = "btnWizardBack";
        this._BackButton.Text = "Back";
        // 
        // _NextButton
        // 
        this._NextButton.Dock = System.Windows.Forms.DockStyle.Fill;
        this._NextButton.IsLabelFromResource = false;
        this._NextButton.Location = new Point(447, 10);
        this._NextButton.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
        this._NextButton.Name = "_NextButton";
        this._NextButton.ParentElement = null;
        this._NextButton.Size = new Size(75, 25);
        this._NextButton.TabIndex = 0;
        this._NextButton.Tag = "btnWizardNext";
        this._NextButton.Text = "Next";
        // 
        // _FinishButton
        // 
        this._FinishButton.Dock = System.Windows.Forms.DockStyle.Fill;
        this._FinishButton.IsLabelFromResource = false;
        this._FinishButton.Location = new Point(532, 10);
        this._FinishButton.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
        this._FinishButton.Name = "_FinishButton";
        this._FinishButton.ParentElement = null;
        this._FinishButton.Size = new Size(75, 25);
        this._FinishButton.TabIndex = 0;
        this._FinishButton.Tag = "btnWizardFinish";
        this._FinishButton.Text = "Finish";
        this._FinishButton.Visible = false;
        // 
        // _CancelButton
        // 
        this._CancelButton.Dock = DockStyle.Fill;
        this._CancelButton.IsLabelFromResource = false;
        this._CancelButton.Location = new Point(617, 10);
        this._CancelButton.Margin = new Padding(5, 10, 5, 10);
        this._CancelButton.Name = "_CancelButton";
        this._CancelButton.ParentElement = null;
        this._CancelButton.Size = new Size(75, 25);
        this._CancelButton.TabIndex = 0;
        this._CancelButton.Tag = "NordabexCancelBtn";
        this._CancelButton.Text = "Cancel";
        this._CancelButton.Click += new EventHandler(this._CancelButton_Click);
        // 
        // WizardForm
        // 
        this.ClientSize = new Size(707, 472);
        this.Controls.Add(this._PageRegion);
        this.Controls.Add(this._TopMargin);
        this.Controls.Add(this._BottomMargin);
        this.Name = "WizardForm";
        this.Text = "Wizard Form";
        this._TopMargin.ResumeLayout(false);
        this._TopMargin.PerformLayout();
        this._PageDescriptionRegion.ResumeLayout(false);
        this._PageDescriptionRegion.PerformLayout();
        this._PageTitleRegion.ResumeLayout(false);
        this._PageTitleRegion.PerformLayout();
        this._LogoRegion.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._Logo)).EndInit();
        this._HeaderLineRegion.ResumeLayout(false);
        this._BottomMargin.ResumeLayout(false);
        base.ResumeLayout(false);
    }

      #endregion


      #region Control Events

    void Back_Click(object sender, System.EventArgs e)
    {
      OnBackClicked();
    }

    void Next_Click(object sender, System.EventArgs e)
    {
      OnNextClicked();
    }

    void Finish_Click(object sender, System.EventArgs e)
    {
      OnFinishClicked();
    }
    /// <summary>
    /// Both DialogResults are set before Close, so a caller reading either the form or the view
    /// model sees Cancel.
    /// </summary>
    void Cancel_Click(object sender, EventArgs e)
    {
      if (this.ViewModel != null)
      {
        this.ViewModel.DialogResult = DialogResult.Cancel;
      }

      this.DialogResult = DialogResult.Cancel;

      Close();
    }

    private void _CancelButton_Click(object sender, EventArgs e)
    {
    }
    #endregion


    #region DataBinding Events

    /// <summary>
    /// Only an ActivePageModel change triggers rebinding; other property changes are handled by the
    /// bindings themselves.
    /// </summary>
    void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "ActivePageModel")
      {
        this.SetActivePageModelBindings();
      }
    }

    /// <summary>
    /// Replace and Move actions are ignored, and Reset clears every page control without re-adding
    /// any from the collection.
    /// </summary>
    void ViewModel_PageModelsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.Action == NotifyCollectionChangedAction.Add)
      {
        foreach (WizardPageViewModel pageModel in e.NewItems)
        {
          this.AddPageControl(pageModel);
        }
      }
      else if (e.Action == NotifyCollectionChangedAction.Remove)
      {
        foreach (WizardPageViewModel pageModel in e.OldItems)
        {
          this.RemovePageControl(pageModel);
        }
      }
      else if (e.Action == NotifyCollectionChangedAction.Reset)
      {
        this.ClearPageControls();
      }
    }

    /// <summary>
    /// The Cancel flag here does not stop the close; it only selects the result, false giving OK
    /// and true giving Cancel, and the form closes in both cases. Events whose sender is not a
    /// WizardFormViewModel are ignored.
    /// </summary>
    void ViewModel_RequestFormClose(object sender, CancelEventArgs e)
    {
      var viewModel = sender as WizardFormViewModel;
      if (viewModel == null)
      {
        return;
      }

      if (!e.Cancel)
      {
        viewModel.DialogResult = DialogResult.OK;
        DialogResult = DialogResult.OK;
      }
      else
      {
        viewModel.DialogResult = DialogResult.Cancel;
        DialogResult = DialogResult.Cancel;
      }

      this.Close();
    }
    #endregion


    #region Form Events

    /// <summary>
    /// IsFormActive is set after the base handler runs, while OnDeactivate clears it before the
    /// base handler runs.
    /// </summary>
    protected override void OnActivated(System.EventArgs e)
    {
      base.OnActivated(e);

      if (this.ViewModel != null)
      {
        this.ViewModel.IsFormActive = true;
      }
    }

    protected override void OnDeactivate(System.EventArgs e)
    {
      if (this.ViewModel != null)
      {
        this.ViewModel.IsFormActive = false;
      }

      base.OnDeactivate(e);
    }
    #endregion


    #region Virtual Methods

    /// <summary>
    /// The default mapping is empty, so unless a subclass overrides this, AddPageControl creates no
    /// page controls at all.
    /// </summary>
    protected virtual IEnumerable<KeyValuePair<System.Type, System.Type>> RegisterPageControlTypesCore()
    {
      return new List<KeyValuePair<System.Type, System.Type>>();
    }

    /// <summary>
    /// The types are registered before page controls are built so AddPageControl can resolve them,
    /// and events are subscribed last so that pages already present are not added twice.
    /// </summary>
    protected virtual void SetDataBindings(WizardFormViewModel ViewModel)
    {
      this.RegisterPageControlTypes();

      ViewModel.Owner = this;
      ViewModel.SyncObject = this;

      this.DataBindings.Add<string, string>(() => this.Text, ViewModel, () => ViewModel.FormText);
      this._Logo.DataBindings.Add<Image, Image>(() => this._Logo.Image, ViewModel, () => ViewModel.Logo);

      foreach (var pageModel in ViewModel.PageModels)
      {
        this.AddPageControl(pageModel);
      }
      this.SetActivePageModelBindings();

      ViewModel.PropertyChanged += ViewModel_PropertyChanged;
      ViewModel.RequestFormClose += ViewModel_RequestFormClose;
      ViewModel.PageModels.CollectionChanged += ViewModel_PageModelsChanged;
    }

    /// <summary>
    /// Undoes SetDataBindings: it unsubscribes first so no handler fires while the page controls
    /// and bindings are being removed.
    /// </summary>
    protected virtual void ClearDataBindings(WizardFormViewModel ViewModel)
    {
      ViewModel.RequestFormClose -= ViewModel_RequestFormClose;
      ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
      ViewModel.PageModels.CollectionChanged -= ViewModel_PageModelsChanged;

      this.ClearPageControls();
      this.ClearActivePageModelBindings();

      this.DataBindings.Clear();
      this._Logo.DataBindings.Clear();

      ViewModel.Owner = null;
      ViewModel.SyncObject = null;
    }

    /// <summary>
    /// Only user-initiated closes are passed to the active page, which gets the same event args and
    /// can set Cancel before the base class raises FormClosing.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      if (e.CloseReason == CloseReason.UserClosing)
      {
        if (this.ViewModel != null && this.ViewModel.ActivePageModel != null)
        {
          this.ViewModel.ActivePageModel.OnFormClosing(e);
        }
      }

      base.OnFormClosing(e);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      if (this.ViewModel != null)
      {
        // Runs after the form has closed, whatever the close path was.
        this.ViewModel.Close();
      }

      base.OnFormClosed(e);
    }
    #endregion


    #region Events From The Pages

    private void OnNextClicked()
    {
      if (this.ViewModel != null)
      {
        this.ViewModel.MoveNext();
      }
    }

    private void OnBackClicked()
    {
      if (this.ViewModel != null)
      {
        this.ViewModel.MoveBack();
      }
    }

    /// <summary>
    /// With no view model, Finish counts as validated; a failed validation leaves the form open
    /// with its result unchanged.
    /// </summary>
    private void OnFinishClicked()
    {
      bool Validated = true;

      if (this.ViewModel != null)
      {
        Validated = this.ViewModel.GetValidateFinish();
      }

      if (!Validated)
      {
        return;
      }

      if (this.ViewModel != null)
      {
        this.ViewModel.DialogResult = DialogResult.OK;
      }

      this.DialogResult = DialogResult.OK;
      this.Close();
    }
    #endregion


    #region PageModel Bindings

    /// <summary>
    /// Clearing first removes the previous page's bindings and spring panel control. With no view
    /// model, Back and Finish are hidden, Cancel is shown and Next is visible. Example: on the last
    /// page, with ShowFinishButton false and both overrides None, ShowFinishButton becomes true, so
    /// Next is hidden and Finish shown.
    /// </summary>
    private void SetActivePageModelBindings()
    {
      this.ClearActivePageModelBindings();

      bool ShowFinishButton = false;
      bool ShowBackButton = false;
      bool ShowCancelButton = true;
      Control SpringPanelControl = null;
      PageVisibilityOverride NextVisibilityOverride = PageVisibilityOverride.None;
      PageVisibilityOverride FinishVisibilityOverride = PageVisibilityOverride.None;

      if (this.ViewModel != null)
      {
        var showFinishButton = false;
        // This defaults to true only so that, with a view model but no active page, Back
        // visibility depends solely on IsFirstPageActive.
        var showBackButton = true;
        var showCancelButton = true;

        if (this.ViewModel.ActivePageModel != null)
        {
          _PageTitle.DataBindings.Add<string, string>(() => _PageTitle.Text, this.ViewModel.ActivePageModel, () => this.ViewModel.ActivePageModel.Name, false, DataSourceUpdateMode.OnPropertyChanged);
          _PageDescription.DataBindings.Add<string, string>(() => _PageDescription.Text, this.ViewModel.ActivePageModel, () => this.ViewModel.ActivePageModel.Description, false, DataSourceUpdateMode.OnPropertyChanged);
          _BackButton.DataBindings.Add<bool, bool>(() => _BackButton.Enabled, ViewModel.ActivePageModel, () => this.ViewModel.ActivePageModel.CanMoveBack, false, DataSourceUpdateMode.OnPropertyChanged);
          _NextButton.DataBindings.Add<bool, bool>(() => _NextButton.Enabled, ViewModel.ActivePageModel, () => this.ViewModel.ActivePageModel.CanMoveNext, false, DataSourceUpdateMode.OnPropertyChanged);
          _FinishButton.DataBindings.Add<bool, bool>(() => _FinishButton.Enabled, ViewModel.ActivePageModel, () => this.ViewModel.ActivePageModel.CanFinish, false, DataSourceUpdateMode.OnPropertyChanged);
          _CancelButton.DataBindings.Add<bool, bool>(() => _CancelButton.Enabled, ViewModel.ActivePageModel,() => this.ViewModel.ActivePageModel.CanCancel, false, DataSourceUpdateMode.OnPropertyChanged);
          _BackButton.DataBindings.Add<string, string>(() => _BackButton.Text, ViewModel.ActivePageModel, () => this.ViewModel.ActivePageModel.BackButtonText, false, DataSourceUpdateMode.OnPropertyChanged);
          _NextButton.DataBindings.Add<string, string>(() => _NextButton.Text, ViewModel.ActivePageModel, () => this.ViewModel.ActivePageModel.NextButtonText, false, DataSourceUpdateMode.OnPropertyChanged);
          _FinishButton.DataBindings.Add<string, string>(() => _FinishButton.Text, ViewModel.ActivePageModel, () => this.ViewModel.ActivePageModel.FinishButtonText, false, DataSourceUpdateMode.OnPropertyChanged);
          _CancelButton.DataBindings.Add<string, string>(() => _CancelButton.Text, ViewModel.ActivePageModel, () => this.ViewModel.ActivePageModel.CancelButtonText, false, DataSourceUpdateMode.OnPropertyChanged);

          // The page control is found by its ViewModel reference; an unmapped page has no control
          // and so contributes no spring panel control.
          var pageControl = GetPageControl(this.ViewModel.ActivePageModel);
          if (pageControl != null)
          {
            SpringPanelControl = pageControl.SpringPanelControl;
          }

          showBackButton = this.ViewModel.ActivePageModel.ShowBackButton;
          showFinishButton = this.ViewModel.ActivePageModel.ShowFinishButton;
          showCancelButton = this.ViewModel.ActivePageModel.ShowCancelButton;

          NextVisibilityOverride = this.ViewModel.ActivePageModel.ShowNextButtonOverride;
          FinishVisibilityOverride = this.ViewModel.ActivePageModel.ShowFinishButtonOverride;
        }

        // The non-short-circuit operators give the same results as || and && here; Finish shows on
        // the last page or when the page asks for it, and Back shows only off the first page and
        // when the page allows it.
        ShowFinishButton = this.ViewModel.IsLastPageActive | showFinishButton;
        ShowBackButton = !(this.ViewModel.IsFirstPageActive) & showBackButton;
        ShowCancelButton = showCancelButton;
      }

      // An explicit Visible or Hidden override wins; with None, Next and Finish are mutually
      // exclusive and follow ShowFinishButton.
      switch (NextVisibilityOverride)
      {
        case PageVisibilityOverride.Visible:
          _NextButton.Visible = true;
          break;
        case PageVisibilityOverride.Hidden:
          _NextButton.Visible = false;
          break;
        case PageVisibilityOverride.None:
        default:
          _NextButton.Visible = !ShowFinishButton;
          break;
      }

      switch (FinishVisibilityOverride)
      {
        case PageVisibilityOverride.Visible:
          _FinishButton.Visible = true;
          break;
        case PageVisibilityOverride.Hidden:
          _FinishButton.Visible = false;
          break;
        case PageVisibilityOverride.None:
        default:
          _FinishButton.Visible = ShowFinishButton;
          break;
      }

      _BackButton.Visible = ShowBackButton;
      _CancelButton.Visible = ShowCancelButton;

      if (SpringPanelControl != null)
      {
        // The page control's own control is placed in the bottom bar and is taken off again by the
        // next ClearActivePageModelBindings.
        _ButtonSpringPanel.Controls.Add(SpringPanelControl);
      }
    }

    private void ClearActivePageModelBindings()
    {
      _ButtonSpringPanel.Controls.Clear();
      _BackButton.DataBindings.Clear();
      _CancelButton.DataBindings.Clear();
      _NextButton.DataBindings.Clear();
      _FinishButton.DataBindings.Clear();
      _PageTitle.DataBindings.Clear();
      _PageDescription.DataBindings.Clear();
    }
    #endregion


    #region WizardPageModel Control methods

    /// <summary>
    /// Rebuilt on each binding; when a key appears more than once, the first pair wins and later
    /// ones are skipped.
    /// </summary>
    private void RegisterPageControlTypes()
    {
      this.PageModelControlTypes.Clear();

      var PageControlTypes = this.RegisterPageControlTypesCore();
      foreach (var PageControlType in PageControlTypes)
      {
        if (!this.PageModelControlTypes.ContainsKey(PageControlType.Key))
        {
          this.PageModelControlTypes.Add(PageControlType.Key, PageControlType.Value);
        }
      }
    }

    /// <summary>
    /// If the page type is unmapped or the mapped type is not a WizardPageControl, the page gets no
    /// control. Activator.CreateInstance needs a public parameterless constructor. New controls
    /// start hidden and fill the page region.
    /// </summary>
    private void AddPageControl(WizardPageViewModel PageModel)
    {
      var PageModelType = PageModel.GetType();

      System.Type PageControlType;
      WizardPageControl PageControl = null;
      if (this.PageModelControlTypes.TryGetValue(PageModelType, out PageControlType))
      {
        PageControl = Activator.CreateInstance(PageControlType) as WizardPageControl;
      }

      if (PageControl == null)
      {
        return;
      }

      PageControl.Dock = DockStyle.Fill;
      PageControl.Visible = false;

      PageControl.ViewModel = PageModel;

      _PageRegion.Controls.Add(PageControl);
    }

    /// <summary>
    /// Pages without a control are skipped.
    /// </summary>
    private void RemovePageControl(WizardPageViewModel PageModel)
    {
      var PageControl = this.GetPageControl(PageModel);
      if (PageControl != null)
      {
        _PageRegion.Controls.Remove(PageControl);
      }
    }

    private void ClearPageControls()
    {
      _PageRegion.Controls.Clear();
    }

    /// <summary>
    /// A linear search over the page region by reference equality of ViewModel, returning null when
    /// nothing matches.
    /// </summary>
    private WizardPageControl GetPageControl(WizardPageViewModel PageModel)
    {
      return (from ctr in this._PageRegion.Controls.Cast<Control>().Where(ctr => ctr is WizardPageControl)
              select new { ctr, pctr = ctr as WizardPageControl } into a
              where a.pctr.ViewModel == PageModel
              select a.pctr).FirstOrDefault<WizardPageControl>();
    }
    #endregion


    #region IDisposable Method

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);

      if (!this.IsDisposed)
      {
        if (disposing)
        {
          // Setting ViewModel to null runs ClearDataBindings, which detaches this form from the
          // view model's events and clears its Owner and SyncObject.
          this.ViewModel = null;
        }
      }
    }
    #endregion
  }
}
