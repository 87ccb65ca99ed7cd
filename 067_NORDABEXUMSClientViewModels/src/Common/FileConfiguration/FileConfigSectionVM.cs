/*
 * Models one section of a file configuration as a tree node that owns a list of child sections, a
 * list of field view models, and an optional reference to its parent. The overrides of HasChanges,
 * ResetHasChanges, IsValid, NotifyAllPropertiesChanged and IsDataAnnotationValidationEnabled walk
 * that tree, combining the section's own state with every descendant section and field or pushing
 * it down to them. Any property change on the section re-announces SelfAndFieldsAreValid. Lists
 * assigned through their setters re-announce HasChanges on collection or item changes.
 * LinkSectionsToParentsRecursive fills in parent references, ClearIdsRecursive zeroes ids across
 * the subtree, and FindSection searches it by id.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration
{
    public class FileConfigSectionVM : StatefulViewModelBase<FileConfigSection, FileConfigSectionVM>
    {
        public FileConfigSectionVM()
        {
            // Both lists start empty rather than null, so the recursive walks below can enumerate
            // them straight away.
            childSections = new DeepObservableCollection<FileConfigSectionVM>();
            fileConfigFields = new DeepObservableCollection<FileConfigFieldVM>();

            // Every property change on the section is followed by a SelfAndFieldsAreValid
            // notification, including HasChanges raised by the list handlers, so bindings to that
            // flag refresh whenever anything here changes.
            this.PropertyChanged += (s,e) => {
                // The name check stops the handler from reacting to its own notification, which
                // would otherwise re-enter it without end.
                if (e.PropertyName != nameof(SelfAndFieldsAreValid))
                {
                    using (DeferUpdate())
                    {
                        OnPropertyChanged(() => SelfAndFieldsAreValid);
                    }
                }
            };
        }

        private long fileConfigSectionID;
        public long FileConfigSectionID
        {
            get { return fileConfigSectionID; }
            set
            {
                if (fileConfigSectionID != value)
                {
                    OnPropertyChanging(() => FileConfigSectionID);
                    fileConfigSectionID = value;
                    OnPropertyChanged(() => FileConfigSectionID);
                }
            }
        }

        private string name;
        [Attributes.DataAnnotations.NordabexRequired("name")]
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    OnPropertyChanging(() => Name);
                    name = value;
                    OnPropertyChanged(() => Name);
                }
            }
        }

        private string mappingName;
        public string MappingName
        {
            get { return mappingName; }
            set
            {
                if (mappingName != value)
                {
                    OnPropertyChanging(() => MappingName);
                    mappingName = value;
                    OnPropertyChanged(() => MappingName);
                }
            }
        }

        private DeepObservableCollection<FileConfigSectionVM> childSections;
        public DeepObservableCollection<FileConfigSectionVM> ChildSections
        {
            get { return childSections; }
            set
            {
                // The old list is detached first so its later changes stop re-announcing
                // HasChanges here. The new value must not be null, because the handler is attached
                // to it right after assignment.
                if (childSections != value)
                {
                    childSections.CollectionOrItemChanged -= ChildSections_CollectionOrItemChanged;
                    OnPropertyChanging(() => ChildSections);
                    childSections = value;
                    OnPropertyChanged(() => ChildSections);
                    childSections.CollectionOrItemChanged += ChildSections_CollectionOrItemChanged;
                }
            }
        }

        private DeepObservableCollection<FileConfigFieldVM> fileConfigFields;
        public DeepObservableCollection<FileConfigFieldVM> FileConfigFields
        {
            get { return fileConfigFields; }
            set
            {
                // Same swap as ChildSections: detach from the old list, assign, then attach to the
                // new one, so null is not accepted here either.
                if (fileConfigFields != value)
                {
                    fileConfigFields.CollectionOrItemChanged -= FileConfigFields_CollectionOrItemChanged;
                    OnPropertyChanging(() => FileConfigFields);
                    fileConfigFields = value;
                    OnPropertyChanged(() => FileConfigFields);
                    fileConfigFields.CollectionOrItemChanged += FileConfigFields_CollectionOrItemChanged;
                }
            }
        }

        private long? parentSectionID;
        /// <summary>
        /// Kept apart from ParentSection: LinkSectionsToParentsRecursive sets only the reference,
        /// and ClearIdsRecursive only nulls this id.
        /// </summary>
        public long? ParentSectionID
        {
            get { return parentSectionID; }
            set
            {
                if (parentSectionID != value)
                {
                    OnPropertyChanging(() => ParentSectionID);
                    parentSectionID = value;
                    OnPropertyChanged(() => ParentSectionID);
                }
            }
        }

        private FileConfigSectionVM parentSection;
        public FileConfigSectionVM ParentSection
        {
            get { return parentSection; }
            set
            {
                if (parentSection != value)
                {
                    OnPropertyChanging(() => ParentSection);
                    parentSection = value;
                    OnPropertyChanged(() => ParentSection);
                }
            }
        }

        private string trackingFieldName;
        public string TrackingFieldName
        {
            get { return trackingFieldName; }
            set
            {
                if (trackingFieldName != value)
                {
                    OnPropertyChanging(() => TrackingFieldName);
                    trackingFieldName = value;
                    OnPropertyChanged(() => TrackingFieldName);
                }
            }
        }

        private TrackingTypeVM trackingType;
        public TrackingTypeVM TrackingType
        {
            get { return trackingType; }
            set
            {
                if (trackingType != value)
                {
                    OnPropertyChanging(() => TrackingType);
                    trackingType = value;
                    OnPropertyChanged(() => TrackingType);
                }
            }
        }

        public override bool HasChanges
        {
            get
            {
                // True when the section itself, or any section or field below it, reports changes,
                // since each child section applies the same rule. A change only in a grandchild's
                // field thus makes the root report true. The null-conditional checks treat a
                // missing list as having no changes.
                if(!base.HasChanges && (!(ChildSections?.Any(s => s.HasChanges) ?? false) && !(FileConfigFields?.Any(f => f.HasChanges) ?? false)))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Clears flags bottom-up: every child subtree and every field is reset before the
        /// section's own flag.
        /// </summary>
        public override void ResetHasChanges()
        {
            foreach(var child in this.ChildSections)
            {
                child.ResetHasChanges();
            }

            foreach(var field in this.FileConfigFields)
            {
                field.ResetHasChanges();
            }

            base.ResetHasChanges();
        }

        public override bool IsValid
        {
            get
            {
                // All returns true on an empty list, so a section with no children and no fields
                // depends on base.IsValid alone. Otherwise one invalid field anywhere in the
                // subtree makes every ancestor invalid.
                if (base.IsValid && this.ChildSections.All(x => x.IsValid) && this.FileConfigFields.All(x => x.IsValid))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Same test as IsValid but ignoring child sections, so a section can read valid here while
        /// one of its children is invalid.
        /// </summary>
        public bool SelfAndFieldsAreValid
        {
            get
            {
                if(base.IsValid && this.FileConfigFields.All(x => x.IsValid))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Notifies depth-first: every descendant section and field announces its properties before
        /// this section does.
        /// </summary>
        public override void NotifyAllPropertiesChanged()
        {
            foreach (var child in this.ChildSections)
            {
                child.NotifyAllPropertiesChanged();
            }

            foreach (var field in this.FileConfigFields)
            {
                field.NotifyAllPropertiesChanged();
            }

            base.NotifyAllPropertiesChanged();
        }

        public override bool IsDataAnnotationValidationEnabled
        {
            get{return base.IsDataAnnotationValidationEnabled;}
            // Pushes the new value to every descendant section and field before setting it on this
            // section. The getter reports only this section's own setting.
            set 
            {
                foreach (var child in this.ChildSections)
                {
                    child.IsDataAnnotationValidationEnabled = value;
                }

                foreach (var @field in this.fileConfigFields)
                {
                    @field.IsDataAnnotationValidationEnabled = value;
                }

                base.IsDataAnnotationValidationEnabled = value;
            }
        }

        /// <summary>
        /// Call it on the root with no argument. The root's ParentSection becomes null, and each
        /// child is pointed at the section whose list holds it, one level at a time. Only the
        /// object reference is set; ParentSectionID is untouched.
        /// </summary>
        public void LinkSectionsToParentsRecursive(FileConfigSectionVM parentSection = null)
        {
            using (this.DeferUpdate())
            {
                this.ParentSection = parentSection;

                foreach (var child in this.ChildSections)
                {
                    child.LinkSectionsToParentsRecursive(this);
                }
            }
        }

        /// <summary>
        /// Pre-order search: this section is checked first, then each child subtree in list order,
        /// and the first match is returned. Null means no section in the subtree has that id. After
        /// ClearIdsRecursive every id is 0, so FindSection(0) then returns the section it is called
        /// on.
        /// </summary>
        public FileConfigSectionVM FindSection(long fileConfigSectionID)
        {
            if (this.FileConfigSectionID == fileConfigSectionID)
            {
                return this;
            }

            foreach (var child in this.ChildSections)
            {
                var found = child.FindSection(fileConfigSectionID);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// Every section in the subtree gets id 0 and a null ParentSectionID, and every field in it
        /// gets FileConfigFieldID 0. ParentSection references and the fields' FileConfigSectionID
        /// values are left as they are.
        /// </summary>
        public void ClearIdsRecursive()
        {
            using (this.DeferUpdate())
            {
                this.FileConfigSectionID = 0;
                this.ParentSectionID = null;

                foreach (var child in this.ChildSections)
                {
                    child.ClearIdsRecursive();
                }

                foreach (var field in this.FileConfigFields)
                {
                    field.FileConfigFieldID = 0;
                }
            }
        }

        /// <summary>
        /// HasChanges is computed on each read, so only the notification is needed; the
        /// constructor's handler then follows it with SelfAndFieldsAreValid.
        /// </summary>
        private void ChildSections_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            OnPropertyChanged(() => this.HasChanges);
        }

        private void FileConfigFields_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            OnPropertyChanged(() => this.HasChanges);
        }
    }
}
