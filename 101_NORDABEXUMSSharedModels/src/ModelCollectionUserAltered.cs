/*
 * A model collection that also carries the int ID of the user who altered it. Each constructor
 * either starts empty or passes a sequence to the base collection, and some also set that user ID.
 */
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    public class ModelCollectionUserAltered<T> : ModelCollection<T>
    {
        public ModelCollectionUserAltered() 
            : base()
        {
        }

        public ModelCollectionUserAltered(IEnumerable<T> items)
            : base(items)
        {
        }
        
        public ModelCollectionUserAltered(int userAltered)
            : base()
        {
            this.UserAltered = userAltered;
        }

        public ModelCollectionUserAltered(IEnumerable<T> items, int userAltered)
            : base(items)
        {
            this.UserAltered = userAltered;
        }

        public ModelCollectionUserAltered(IEnumerable<T> items, bool boolFlag)
            : base(items)
        {
        }

        /// <summary>
        /// Stays 0 when built with a constructor that takes no userAltered argument.
        /// </summary>
        public int UserAltered { get; set; }
    }
}
