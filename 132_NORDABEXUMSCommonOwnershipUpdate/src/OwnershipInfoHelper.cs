/*
 * Turns an XML document into OwnershipInfo rows. Parse walks every OwnershipInfo element directly
 * under the root, builds one row per element with CreateOwnershipInfo, adds it to the list and
 * then raises ItemRead. A handler can set Cancel on the event args to stop the walk; the row that
 * triggered the cancel is already in the list, so the result holds every row up to and including
 * it. ParseXML is a static shortcut on a fresh helper with no handlers attached, so it returns a
 * row for every matching element.
 */
using System.Collections.Generic;
using System.ComponentModel;

using System.Xml.Linq;

using NORDABEX.UMS.Common.OwnershipUpdate.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Common.OwnershipUpdate
{
    /// <summary>
    /// Signature for ItemRead; handlers receive the row just parsed and may set Cancel to stop
    /// reading.
    /// </summary>
    public delegate void OwnershipInfoEventHandler(object sender, OwnershipInfoEventArgs e);

    public class OwnershipInfoHelper
    {
        public static IEnumerable<OwnershipInfo> ParseXML(XDocument Document)
        {
            OwnershipInfoHelper parser = new OwnershipInfoHelper();
            return parser.Parse(Document);
        }

        /// <summary>
        /// Reads each property from a child element through the GetValue extensions. Several
        /// element names differ from the property names (ParcelNo, RevenueClass, PersonFName,
        /// LocationZip), and properties such as CycleID, RouteID, DateServiceOn and LocationOwnerID
        /// are not filled.
        /// </summary>
        private static OwnershipInfo CreateOwnershipInfo(XElement ItemElement)
        {
            return new OwnershipInfo
            {
                CompanyID = ItemElement.GetValue<int>("CompanyID"),
                LocationID = ItemElement.GetValue<int>("LocationID"),
                LocationNo = ItemElement.GetValue("LocationNo"),
                Parcel = ItemElement.GetValue("ParcelNo"),
                LocationDescription = ItemElement.GetValue("LocationDescription"),
                LocationStreetNo = ItemElement.GetValue("LocationStreetNo"),
                LocationStreetName = ItemElement.GetValue("LocationStreetName"),
                LocationStreetSuffix = ItemElement.GetValue("LocationStreetSuffix"),
                LocationCity = ItemElement.GetValue("LocationCity"),
                LocationState = ItemElement.GetValue("LocationState"),
                LocationZIP = ItemElement.GetValue("LocationZip"),
                LocationCountry = ItemElement.GetValue("LocationCountry"),
                RevClass = ItemElement.GetValue("RevenueClass"),
                CustomerID = ItemElement.GetValue<int>("CustomerID"),
                AccountNo = ItemElement.GetValue("AccountNo"),
                CustomerName = ItemElement.GetValue("CustomerName"),
                BusinessName = ItemElement.GetValue("BusinessName"),
                FirstName = ItemElement.GetValue("PersonFName"),
                MiddleName = ItemElement.GetValue("PersonMName"),
                LastName = ItemElement.GetValue("PersonLName"),
                Spouse = ItemElement.GetValue("Spouse"),
                IsBillGroup = ItemElement.GetValue<bool>("IsBillGroup"),
                CustomerAddress1 = ItemElement.GetValue("CustomerAddress1"),
                CustomerAddress2 = ItemElement.GetValue("CustomerAddress2"),
                CustomerCity = ItemElement.GetValue("CustomerCity"),
                CustomerState = ItemElement.GetValue("CustomerState"),
                CustomerZIP = ItemElement.GetValue("CustomerZip"),
                CustomerCountry = ItemElement.GetValue("CustomerCountry"),
                CourthouseName = ItemElement.GetValue("CourthouseName"),
                MFICode = ItemElement.GetValue("MFICode"),
                ERU = ItemElement.GetValue<decimal>("ERU"),
                IsOwner = ItemElement.GetValue<bool>("IsOwner"),
                CustomerOwnerID = ItemElement.GetValue<int>("CustomerOwnerID"),
                UtilityStatus = ItemElement.GetValue("UtilityStatus"),
                ConvID = ItemElement.GetValue("ConvID")
            };
        }

        public event OwnershipInfoEventHandler ItemRead;

        public IEnumerable<OwnershipInfo> Parse(XDocument Document)
        {
            List<OwnershipInfo> retValue = new List<OwnershipInfo>();
            // A document without a root element throws here, since Root is null. Only direct
            // children named OwnershipInfo are read; nested or differently named elements are
            // skipped.
            foreach (XElement itemElement in Document.Root.Elements("OwnershipInfo"))
            {
                OwnershipInfo res = CreateOwnershipInfo(itemElement);
                // Added before the event fires, so a row whose handler cancels is still returned.
                // Example: three elements and a handler cancelling on the second give a list of
                // two.
                retValue.Add(res);
                if (!OnItemRead(res))
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Returns true to keep reading; with no handlers, Cancel keeps its initial false. The
        /// local copy of ItemRead guards against a handler being removed after the null check.
        /// </summary>
        private bool OnItemRead(OwnershipInfo Item)
        {
            OwnershipInfoEventArgs args = new OwnershipInfoEventArgs(Item);
            OwnershipInfoEventHandler delg = ItemRead;
            if (delg != null)
                delg(this, args);
            return !args.Cancel;
        }
    }

    /// <summary>
    /// Carries the row just parsed; Cancel comes from CancelEventArgs and starts as false.
    /// </summary>
    public class OwnershipInfoEventArgs : CancelEventArgs
    {
        private OwnershipInfo _Info;

        #region Properties

        public OwnershipInfo Info
        {
            get { return _Info; }
        }

        #endregion

        #region Public Constructors

        public OwnershipInfoEventArgs(OwnershipInfo Info)
        {
            _Info = Info;
        }

        #endregion
    }
}
