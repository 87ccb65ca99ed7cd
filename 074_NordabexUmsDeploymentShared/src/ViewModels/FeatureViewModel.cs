using Nordabex.Ums.Deployment.Shared.Models;
using System.Collections.Generic;
using System.Linq;

namespace Nordabex.Ums.Deployment.Shared.ViewModels
{
	public class FeatureViewModel : PropertyChangeNotificationBase
    {
        #region private fields

        bool? _isChecked = false;
        FeatureModel _model;
        FeatureViewModel _parent;

        #endregion

        public FeatureViewModel(FeatureModel model)
        {

            _model = model;

            // A leaf keeps Children null; HasChildren and the null checks rely on that.
            if (_model.Children is null || _model?.Children?.Count == 0)
            {
                return;
            }

            // Child view models are built recursively before parent links are set, so the whole
            // subtree exists when SetParentRelationship walks it.
            Children = model.Children.Select(c => new FeatureViewModel(c)).ToList();
            SetParentRelationship();
        }


        /// <summary>
        /// Set's parent relationship between itself and Children
        /// </summary>
        public void SetParentRelationship()
        {
            if (!HasChildren)
            {
                return;
            }

            Children.ForEach(child =>
            {
                child._parent = this;
                child.SetParentRelationship();
            });
        }

        #region public properties


        /// <summary>
        /// Get/Set's children of this node
        /// </summary>
        public List<FeatureViewModel> Children { private set; get; }

        /// <summary>
        /// Get's the name of this node
        /// </summary>
        public string Name => _model.Name;

        /// <summary>
        /// Get/Set's checked state
        /// </summary>
        public bool? IsChecked
        {
            get => _isChecked;
            set => SetIsChecked(value, true, true);
        }

        /// <summary>
        /// Returns whether this instance has children
        /// </summary>
        public bool HasChildren => Children?.Any() == true;

        /// <summary>
        /// Sets isChecked of item
        /// </summary>
        /// <param name="value"></param>
        /// <param name="updateChildren">True to update all children of this node</param>
        /// <param name="updateParent">True to update parent of this node</param>
        public void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            // If value and _isChecked is same, no need to update children
            if (value == _isChecked)
            {
                // This early return also ends the upward walk once an ancestor's state is
                // unchanged.
                return;
            }

            _isChecked = value;


            // If all children should be updated then refresh children's isChecked
            if (updateChildren && _isChecked.HasValue && Children is not null)
            {
                // Children are told not to update the parent, so a tick spreads down once and the
                // parent is recomputed once below instead of per child.
                Children.ForEach(c => c.SetIsChecked(_isChecked, true, false));
            }


            if (updateParent && _parent is not null)
            {
                // Recomputing walks up level by level, since the parent's own SetIsChecked passes
                // updateParent as true.
                _parent.VerifyParentCheckState();
            }

            // The change is raised after children and parent are updated, so bindings see a
            // settled tree.
            OnPropertyChanged(() => IsChecked);
        }

        /// <summary>
        /// Verifies children's check state and changes the parent's check state accordingly
        /// </summary>
        void VerifyParentCheckState()
        {
            if (!HasChildren)
            {
                return;
            }

            // Mixed children leave the value null, meaning partly ticked.
            bool? value = null;

            if (Children.All(c => c.IsChecked == true))
            {
                value = true;
            }
            else
            {
                if (Children.All(c => c.IsChecked == false))
                {
                    // If it is a standalone feature we don't want to check it
                    // E.g. for Core & IIS, Core may be standalone meaning that if a child (IIS) is deselected
                    // Core feature should not be selected.
                    if (Model.IsStandaloneFeature)
                    {
                        // With every child unticked, a standalone feature is shown as partly
                        // ticked (null) rather than unticked, since it can still be installed on
                        // its own.
                        value = null;
                    }
                    else
                    {
                        value = false;
                    }
                }
            }

            SetIsChecked(value, false, true);

        }

        public FeatureModel Model
        {
            get => _model;
            set
            {
                // Assigning a new model does not rebuild Children or raise Name.
                if (_model != value)
                {
                    _model = value;
                    OnPropertyChanged(() => Model);
                }
            }
        }

        public string FeatureId
        {
            get => Model.FeatureId;
            set
            {
                if (Model.FeatureId != value)
                {
                    Model.FeatureId = value;
                    OnPropertyChanged(() => FeatureId);
                }
            }
        }
    }

    #endregion
}
