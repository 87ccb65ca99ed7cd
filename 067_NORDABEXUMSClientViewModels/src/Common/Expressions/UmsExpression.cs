using System;
using System.Linq;
using System.Collections.ObjectModel;


namespace NORDABEX.UMS.Client.ViewModels.Common.Expressions
{
	/// <summary>
	/// This is the base expression model, all expressions inherit from this class.
	/// </summary>
    [Serializable]
	public class UmsExpression : ViewModelBase
	{
		#region Member Declarations...
		/// <summary>
		/// Representation of the semantic relevance of this expression.
		/// </summary>
		private ObservableCollection<UmsExpression> _children;
		private string _displayName;
		/// <summary>
		/// The parent expression of this expression
		/// </summary>
		private UmsExpression _parent;
		#endregion

		#region Public Properties...
        /// <summary>
        /// Initializes a new instance of the <see cref="UmsExpression"/> class.
        /// </summary>
		public UmsExpression()
		{
			Children = new ObservableCollection<UmsExpression>();			
		}


        /// <summary>
        /// Initializes a new instance of the <see cref="UmsExpression"/> class.
        /// </summary>
        /// <param name="displayName">Name of the display.</param>
		public UmsExpression(string displayName) : this()
		{
			_displayName = displayName;
		}
		/// <summary>
		/// Gets this expressions display name
		/// </summary>
		/// <value>The name of the display.</value>
		public virtual string DisplayName 
		{
			get { return _displayName; }
		}
		/// <summary>
		/// Gets or sets the parent expression.
		/// </summary>
		/// <value>The parent.</value>
		public UmsExpression Parent 
		{
			get { return _parent; }
			set 
			{ 
				if (_parent != value) 
				{
					_parent = value;
					OnPropertyChanged(() => Parent);
					// A new parent has its display name refreshed as well, so the enclosing text
					// picks up this node.
					RefreshDisplayName();
				} 
			}
		}
		/// <summary>
		/// Gets or sets the content.
		/// </summary>
		/// <value>The content.</value>
		public ObservableCollection<UmsExpression> Children 
		{
			get { return _children; }
			// Replacing the collection does not set Parent on the new children and does not
			// refresh DisplayName.
			set { if (_children != value) { _children = value; OnPropertyChanged(() => Children); } }
		}
		/// <summary>
		/// Gets or sets the reference object.
		/// </summary>
		/// <value>The reference object.</value>
		public object ReferenceObject
		{
			get;
            set;
		}

		#endregion

		#region Public Methods...

		/// <summary>
		/// Raises DisplayName on this node and each ancestor in turn, since every parent's text
		/// embeds its children's names.
		/// </summary>
		protected virtual void RefreshDisplayName() 
		{
			OnPropertyChanged(() => DisplayName);
			if (Parent != null)
			{
				Parent.RefreshDisplayName();
			}
		}

		#endregion
	}
}
