/*
 * Builds a read-only, multi-line preview of a customer's address for a dialog that can only be
 * closed. The constructor fetches the address's country remotely and walks its address layout
 * lines, which are templates made of literal text and <Tag> placeholders. FormatAddressDisplayLine
 * parses each template, and GetTag replaces each placeholder with the customer name or a field of
 * the stored address. Non-empty results are joined with newlines into AddressDisplayLine.
 * CustomerName and CustomerAddress must be set before the layout lines are formatted, because
 * GetTag reads them.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using NORDABEX.UMS.Shared.Models.CountryAddress;
using System;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Address
{
    /// <summary>
///    PreviewCountryAddressViewModel
/// </summary>
    public class PreviewCountryAddressViewModel : NORDABEX.UMS.Client.ViewModels.FormViewModelBase
    {
        #region "Private Members"

        private readonly DelegateCommand _CloseCommand;

        /// <summary>
        /// Returned by GetTag for the "CustomerName" placeholder; all other placeholders read
        /// CustomerAddress.
        /// </summary>
        private string CustomerName;

        private Shared.Models.Address CustomerAddress;
        #endregion

        #region Properties
        public System.Windows.Input.ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        public string AddressDisplayLine
        {
            get { return _AddressDisplayLine; }
            set
            {
                _AddressDisplayLine = value;
                OnPropertyChanged(() => AddressDisplayLine);
            }
        }
        #endregion
        #region "Constructors"
        readonly object RefreshLock = new object();
        private string _AddressDisplayLine = string.Empty;

        //Parameter : Complete Address
        public PreviewCountryAddressViewModel(Shared.Models.Address a ,string name)
        {
            
            // Both fields are assigned before the layout loop because FormatAddressDisplayLine
            // reaches them through GetTag.
            CustomerName = name;

            CustomerAddress = a;

            // The country is looked up by the address's CountryID, and its AddressLayoutLines
            // decide which address fields appear and in what order.
            var AddressLayout = RemoteObjects.Invoke<ICodeLibrary, NORDABEX.UMS.Shared.Models.Country>(r => r.FetchCountry2(a.Country.CountryID));
            foreach (var AddressLayoutLine in AddressLayout.AddressLayoutLines)
            {

                // An exception while formatting one layout line drops only that line, and the loop
                // moves on to the next.
                try
                {
                    // The formatted text is also stored back on the layout line object.
                    AddressLayoutLine.AddressDisplayLine = FormatAddressDisplayLine(AddressLayoutLine.AddressLayoutLine);

                    // Empty results are skipped, so a line whose placeholders all resolve to
                    // nothing leaves no blank row. Every kept line ends with a newline. The text
                    // goes straight into the backing field, so no change notification is raised
                    // from here.
                    if (AddressLayoutLine.AddressDisplayLine != string.Empty &&
                        !string.IsNullOrEmpty(AddressLayoutLine.AddressDisplayLine))
                        _AddressDisplayLine += AddressLayoutLine.AddressDisplayLine + System.Environment.NewLine;
                }
                catch
                {

                }
            }




            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);



        }

        #endregion end of CONSTRUCTOR


        public void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
            {
                return;
            }
          
            RaiseRequestClose(false);

        }
        public bool CanDoCloseCommand()
        {
            return true;
        }



        /// <summary>
        /// Scans the template one &lt;Tag&gt; at a time. Literal text before a tag is kept only if
        /// that tag resolves to a non-empty value, and text after the last tag is always kept.
        /// Example with City "Springfield", StateAbv "IL", ZIPCode "62701" and the template
        /// "&lt;City&gt;, &lt;StateAbv&gt; &lt;ZIPCode&gt;": step one gives "Springfield", step two
        /// adds ", IL", and step three adds " 62701". The remaining text is then empty, so the loop
        /// ends with "Springfield, IL 62701". A template with no "&lt;" is returned unchanged, and
        /// null or empty input gives "".
        /// </summary>
        public string FormatAddressDisplayLine(string addressLayoutLine)
        {
            string DisplayLine = "";

            if (!string.IsNullOrEmpty(addressLayoutLine))
            {

                string bforeTag = string.Empty;
                string insideTag = string.Empty;
                string afterTag = string.Empty;

                string tempString = addressLayoutLine;

                int indexFirstLess = tempString.IndexOf("<");
                int indexFirstLine = tempString.IndexOf(">");
                int len = tempString.Length;

                int ExitWhile = 0;

                if (indexFirstLess != -1)
                {
                    while (ExitWhile == 0 && !string.IsNullOrEmpty(tempString))
                    {
                        // When the tag is at position 0, there is no leading text to carry.
                        if (indexFirstLess > 0)
                        {
                            bforeTag = tempString.Substring(0, indexFirstLess);
                            insideTag = tempString.Substring(indexFirstLess + 1, indexFirstLine - indexFirstLess - 1);
                            afterTag = tempString.Substring(indexFirstLine + 1, len - indexFirstLine - 1);

                        }
                        else
                        {
                            bforeTag = string.Empty;
                            insideTag = tempString.Substring(indexFirstLess + 1, indexFirstLine - indexFirstLess - 1);
                            afterTag = tempString.Substring(indexFirstLine + 1, len - indexFirstLine - 1);
                        }
                        //Check InsideTag : if exist then Append Before and Inside Tag
                        if (!string.IsNullOrEmpty(GetTag(insideTag)))
                        {
                            DisplayLine += bforeTag;
                            DisplayLine += GetTag(insideTag);

                        }
                        //Check After Tag
                        indexFirstLess = afterTag.IndexOf("<");
                        indexFirstLine = afterTag.IndexOf(">");
                        len = afterTag.Length;

                        if (indexFirstLess != -1)
                        {
                            ExitWhile = 0;
                            tempString = afterTag;
                        }
                        else
                        {
                            if (len > 0)
                            {
                                DisplayLine += afterTag;

                            }
                            ExitWhile = 1;

                        }
                    }
                }
                else
                {
                    DisplayLine += tempString;
                }
            }

            return DisplayLine;

        }

        /// <summary>
        /// Get String from the Customer Address
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public string GetTag(string tagName)
        {
            // Tag names are matched case-sensitively. "ZIPCode" and "ZipCode" both map to the ZIP
            // code, and any other name yields an empty string.
            switch (tagName)
            {
                case "CustomerName": return CustomerName;
                case "CareOf": return CustomerAddress.CareOf;
                case "Address1": return CustomerAddress.Address1;
                case "Address2": return CustomerAddress.Address2;
                case "Address3": return CustomerAddress.Address3;
                case "Address4": return CustomerAddress.Address4;
                case "BuildingNo": return CustomerAddress.BuildingNo;
                case "UnitNo": return CustomerAddress.UnitNo;
                case "City": return CustomerAddress.City;
                case "StateAbv": return CustomerAddress.State.StateAbv;
                case "StateName": return CustomerAddress.State.StateName;
                case "ZIPCode": 
                case "ZipCode": return CustomerAddress.ZIPCode;
                case "CountryAbv": return CustomerAddress.Country.CountryAbv;
                case "CountryName": return CustomerAddress.Country.CountryName;
                case "CountyAbv": return CustomerAddress.County.CountyAbv;
                case "CountyName": return CustomerAddress.County.CountyName;
                default: return string.Empty;

            }
        }

    }
}
