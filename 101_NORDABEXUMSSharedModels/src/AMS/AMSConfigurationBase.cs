/*
 * Declares an empty abstract base for AMS configuration models. It adds nothing to ModelBase.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    #region Abstract Base Classes

    [Serializable]
    [DataContract]
    public abstract class AMSConfigurationBase : ModelBase { }

    #endregion Abstract Base Classes
}
