/*
 * Turns XML search documents into SQL condition text that callers append to their queries, and
 * also builds an ORDER BY clause and reads two small flags from XML. GenerateFilter is the main
 * entry point. It first takes date and amount ranges out through CheckForDate and CheckForAmount,
 * which store their results in the DateRange and AmountRange properties. It then turns the
 * remaining tbl-named elements into column conditions and ANDs them with the output of
 * GenerateFilterCondn, which calls one FilterBy method for each kind of code list it finds. Every
 * builder writes "1 = 1" as an always-true placeholder for an empty part, and
 * TrimTextAndCheckLength strips these placeholders and enforces a length cap before any text is
 * returned.
 */
using static NORDABEX.UMS.FCL.Utils.Enumerations;
namespace NORDABEX.UMS.FCL.Utils
{
    /// <summary>
    /// DateRange and AmountRange are per-call state written during GenerateFilter, so two
    /// GenerateFilter calls running at once on one instance would overwrite each other's ranges.
    /// </summary>
    public class CFilter
    {
        /// <summary>
        /// Backing store for DateRange: GenerateFilter clears it, CheckForDate may set it to a
        /// parenthesised range, and GenerateFilter then turns a value that is still empty into "( 1
        /// = 1 )".
        /// </summary>
        private string strDateRange = "";
        /// <summary>
        /// Backing store for AmountRange, filled the same way by CheckForAmount and defaulted to "(
        /// 1 = 1 )" by GenerateFilter when no amount bounds were found.
        /// </summary>
        private string strAmountRange = "";
        /// <summary>
        /// After GenerateFilter returns, this holds the exact date part it ANDed into the result.
        /// </summary>
        public string DateRange
        {
            get
            {
                return strDateRange;
            }
            set
            {
                strDateRange = value;
            }
        }
        /// <summary>
        /// After GenerateFilter returns, this holds the exact amount part it ANDed into the result.
        /// </summary>
        public string AmountRange
        {
            get
            {
                return strAmountRange;
            }
            set
            {
                strAmountRange = value;
            }
        }
        /// <summary>
        /// Every public builder passes its output through here, so placeholder removal and the
        /// length cap apply to every condition this class produces.
        /// </summary>
        private string TrimTextAndCheckLength(string text)
        {
            // Matches the four spellings of the placeholder that builders emit (with or without
            // inner spaces, in single or double parentheses), each only when followed by " AND ".
            // The trailing star lets one match swallow a run of them. For example "(1 = 1) AND (1
            // = 1) AND (x = '1') AND ( 1 = 1 )" becomes "(x = '1') AND ( 1 = 1 )", because the
            // last placeholder has no " AND " after it.
            const string searchPattern = @"(\(1 = 1\) AND |\( 1 = 1 \) AND |\(\(1 = 1\)\) AND |\(\( 1 = 1 \)\) AND )*";
            const string condition = "";
            text = System.Text.RegularExpressions.Regex.Replace(text, searchPattern, condition);
            //If the query condition is too long, we show error
            //Max allowed is 4000 characters
            if (text.Length > 4000)
            {
                // The length is measured after the placeholders are removed, so only real
                // conditions count toward the 4000 characters; the thrown exception carries the
                // localized RefineSearchCondition message.
                throw new System.Exception(Globalization.GetServerMessage(Enumerations.ServerExceptionName.RefineSearchCondition));

            }
            return text;
        }

        /// <summary>
        /// The pattern finds a run of quotes of odd length: one not preceded by a quote, any number
        /// of pairs, then a single quote not followed by one. If any such run exists, every quote
        /// is doubled. "it's" becomes "it''s", "it''s" is returned unchanged, and "a'''b" becomes
        /// "a''''''b".
        /// </summary>
        private static string SqlEscape(string text)
        {
            // Limit text from the client comes with its quotes already doubled (BaseLimitOptions,
            // EmergencyContact), so only text holding an unpaired quote is doubled here.
            return System.Text.RegularExpressions.Regex.IsMatch(text, "(?<!')(?:'')*'(?!')") ? text.Replace("'", "''") : text;
        }

        /// <summary>
        /// Table and column names come from XML element names and go straight into SQL text, so
        /// both must consist only of word characters. "tblCustomer.AccountNo" passes, while an
        /// element name containing '-' or '.' throws ArgumentException before any condition is
        /// built from it.
        /// </summary>
        private static void CheckSqlNames(System.Xml.XmlNode table, System.Xml.XmlNode column)
        {
            if (!System.Text.RegularExpressions.Regex.IsMatch(table.Name + "." + column.Name, @"^\w+\.\w+$"))
            {
                throw new System.ArgumentException("Invalid column name.");
            }
        }

        /// <summary>
        /// Splits a comma-separated value, trims each item, escapes it and wraps it in quotes, so
        /// "5, 7 ,9" becomes "'5','7','9'" and can be placed inside an IN list.
        /// </summary>
        private static string QuoteList(string text)
        {
            string[] items = text.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = "'" + SqlEscape(items[i].Trim()) + "'";
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// Builds seven groups in one pass over the root's children: revenue classes, shown and
        /// hidden customer UDCs, shown and hidden location UDCs, service/rate/date terms, and
        /// e-code pairs. Repeated elements of one kind are ORed inside their group, and the groups
        /// are ANDed. GenerateFilterCondn always calls this first, whatever else the document
        /// contains.
        /// </summary>
        public string FilterByCodes(string xmlString)
        {
            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            // Only the root's direct children are enumerated; the fields of each filter element
            // are read with SelectSingleNode, and a missing required child makes that call return
            // null and the following InnerText access throw.
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            string strRevenueClass = "";
            string strCustomerUDC = "";
            string strCustomerNotDisplayedUDC = "";
            string strLocationUDC = "";
            string strLocationNotDisplayedUDC = "";
            string strServiceRateCode = "";
            string strEcodeType = "";
            string FinalCondition;
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                // Empty elements are skipped; an element holding only text still has a text child
                // and passes this test.
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {

                        case "RevenueClass":
                            if (xmlNode.Name == "RevenueClass")
                            {
                                if (strRevenueClass != "")
                                    strRevenueClass = strRevenueClass + " OR ";

                                // Each RevenueClass adds one equality, so IDs 2 and 5 give
                                // "tblLocation.RevenueClassID = '2' OR tblLocation.RevenueClassID
                                // = '5'".
                                strRevenueClass = strRevenueClass + "tblLocation.RevenueClassID = '" + SqlEscape(xmlNode.SelectSingleNode("RevenueClassID").InnerText) + "'";
                            }
                            break;
                        case "CustomerUDC":
                            if (xmlNode.Name == "CustomerUDC")
                            {
                                // An IsDisplay value of exactly "0" sends the UDC to the NOT
                                // EXISTS list; any other value, including an empty one, takes the
                                // displayed branch.
                                string isDisplay = xmlNode.SelectSingleNode(ColumnMapping.IsDisplay).InnerText;
                                if (isDisplay == "0")
                                {
                                    if (string.IsNullOrEmpty(strCustomerNotDisplayedUDC))
                                    {
                                        // The NOT EXISTS subquery is opened only for the first
                                        // hidden UDC. Each hidden node then appends its quoted
                                        // value list and a trailing comma, which is trimmed after
                                        // the loop. Hidden nodes "1,2" and "3" therefore end as
                                        // "... UDCValID IN ('1','2','3'))".
                                        strCustomerNotDisplayedUDC = "NOT EXISTS (SELECT 1 FROM dbo.tblCustomerUDC " +
                                            "WHERE tblCustomerUDC.CustomerID = tblCustomer.CustomerID AND " +
                                            "tblCustomerUDC.UDCValID IN (";
                                    }
                                    strCustomerNotDisplayedUDC = strCustomerNotDisplayedUDC + QuoteList(xmlNode.SelectSingleNode("UDCValID").InnerText) + ",";
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(strCustomerUDC))
                                    {
                                        strCustomerUDC = strCustomerUDC + " OR ";
                                    }
                                    // A displayed UDC becomes a pair test on UDCID and UDCValID in
                                    // parentheses, and pairs are ORed so a customer matching any
                                    // listed pair qualifies.
                                    strCustomerUDC = strCustomerUDC + "(tblCustomerUDC.UDCID = '" + SqlEscape(xmlNode.SelectSingleNode("UDCID").InnerText) +
                                        "' AND tblCustomerUDC.UDCValID = '" + SqlEscape(xmlNode.SelectSingleNode("UDCValID").InnerText) + "')";
                                }
                            }
                            break;
                        case "LocationUDC":
                            if (xmlNode.Name == "LocationUDC")
                            {
                                // Location UDCs follow the same hidden/shown split as customer
                                // UDCs, keyed on tblLocationUDC and tblLocation.
                                string isDisplay = xmlNode.SelectSingleNode(ColumnMapping.IsDisplay).InnerText;
                                if (isDisplay == "0")
                                {
                                    if (string.IsNullOrEmpty(strLocationNotDisplayedUDC))
                                    {
                                        // Opened once and closed after the loop, in the same way
                                        // as the customer NOT EXISTS list.
                                        strLocationNotDisplayedUDC = "NOT EXISTS (SELECT 1 FROM dbo.tblLocationUDC " +
                                            "WHERE tblLocationUDC.LocationID = tblLocation.LocationID AND " +
                                            "tblLocationUDC.UDCValID IN (";
                                    }
                                    strLocationNotDisplayedUDC = strLocationNotDisplayedUDC + QuoteList(xmlNode.SelectSingleNode("UDCValID").InnerText) + ",";
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(strLocationUDC))
                                    {
                                        strLocationUDC = strLocationUDC + " OR ";
                                    }
                                    strLocationUDC = strLocationUDC + "(tblLocationUDC.UDCID = '" + SqlEscape(xmlNode.SelectSingleNode("UDCID").InnerText) +
                                        "' AND tblLocationUDC.UDCValID = '" + SqlEscape(xmlNode.SelectSingleNode("UDCValID").InnerText) + "')";
                                }
                            }
                            break;
                        case "ServiceRateCode":
                            #region "ServiceRateCode"
                            // A fresh builder for each ServiceRateCode element produces one
                            // parenthesised term, which is then appended to strServiceRateCode.
                            System.Text.StringBuilder sbServRateCode = new System.Text.StringBuilder();

                            string strOpr = "";
                            if (xmlNode.Name == "ServiceRateCode")
                            {
                                // The option ID text is compared with the integer value of each
                                // EqualitySearchOptions member; this chooses the comparison
                                // applied to DateServiceOn below.
                                if (xmlNode.SelectSingleNode("EqualitySearchOptionsID").InnerText == ((int)EqualitySearchOptions.Equals).ToString())
                                {
                                    strOpr = " = ";
                                }
                                else if (xmlNode.SelectSingleNode("EqualitySearchOptionsID").InnerText == ((int)EqualitySearchOptions.LesserThan).ToString())//Less than
                                {
                                    strOpr = " < ";
                                }
                                else if (xmlNode.SelectSingleNode("EqualitySearchOptionsID").InnerText == ((int)EqualitySearchOptions.GreaterThan).ToString())//Greater than
                                {
                                    strOpr = " > ";
                                }
                                // The " OR " goes into the new term's builder before its opening
                                // parenthesis because strServiceRateCode already holds the earlier
                                // terms.
                                if (strServiceRateCode != "")
                                    sbServRateCode.Append(" OR ");

                                sbServRateCode.Append("(");
                                sbServRateCode.Append("tblServiceLocation.ServiceID");
                                sbServRateCode.Append(" = '");
                                sbServRateCode.Append(SqlEscape(xmlNode.SelectSingleNode("ServiceID").InnerText));
                                sbServRateCode.Append("'");

                                // A RateID of "-1" leaves the rate unconstrained, so only the
                                // service is matched.
                                if (xmlNode.SelectSingleNode("RateID").InnerText != "-1")
                                {
                                    sbServRateCode.Append(" AND ");
                                    sbServRateCode.Append("tblServiceLocation.RateID");
                                    sbServRateCode.Append(" = '");
                                    sbServRateCode.Append(SqlEscape(xmlNode.SelectSingleNode("RateID").InnerText));
                                    sbServRateCode.Append("'");
                                }

                                // An option ID of "-1" drops the date test. With ServiceID 12 and
                                // both IDs at "-1", the term is just
                                // "(tblServiceLocation.ServiceID = '12')".
                                if (xmlNode.SelectSingleNode("EqualitySearchOptionsID").InnerText != "-1")
                                {
                                    sbServRateCode.Append(" AND ");
                                    sbServRateCode.Append("tblUtility.DateServiceOn");
                                    sbServRateCode.Append(strOpr);
                                    sbServRateCode.Append("'");
                                    // DateServiceOn is formatted with the date-only mask held in
                                    // _dateFormatSpecifier.
                                    sbServRateCode.Append(xmlNode.SelectSingleNode("DateServiceOn").ToDateTimeString(_dateFormatSpecifier));
                                    sbServRateCode.Append("'");
                                }
                                sbServRateCode.Append(")");

                                // Example: two elements give "(tblServiceLocation.ServiceID =
                                // '12') OR (tblServiceLocation.ServiceID = '14' AND
                                // tblServiceLocation.RateID = '3')".
                                strServiceRateCode = strServiceRateCode + sbServRateCode.ToString();
                            }
                            #endregion
                            break;
                        case "EcodeTypeValue":
                            if (xmlNode.Name == "EcodeTypeValue")
                            {
                                if (strEcodeType != "")
                                {
                                    strEcodeType = strEcodeType + " OR ";
                                }

                                // Each e-code element requires both its type and its value to
                                // match, and the pairs are ORed.
                                strEcodeType = strEcodeType + "(tblEcodeType.EcodeTypeID = '" + SqlEscape(xmlNode.SelectSingleNode("ECodeTypeID").InnerText) +
                                    "' AND tblEcodeValue.ECodeValueID = '" + SqlEscape(xmlNode.SelectSingleNode("ECodeValueID").InnerText) + "')";
                            }
                            break;
                    }
                }
            }
            // Empty groups become "1 = 1" so the final AND chain stays well formed;
            // TrimTextAndCheckLength later removes those placeholders.
            if (strCustomerUDC == "")
            {
                strCustomerUDC = "1 = 1";
            }
            if (strLocationUDC == "")
            {
                strLocationUDC = "1 = 1";
            }
            if (strServiceRateCode == "")
            {
                strServiceRateCode = "1 = 1";
            }
            if (strEcodeType == "")
            {
                strEcodeType = "1 = 1";
            }

            if (strRevenueClass == "")
            {
                strRevenueClass = "1 = 1";
            }

            // The trailing comma is trimmed, then "))" closes both the IN list and the NOT EXISTS
            // subquery that were opened on the first hidden UDC.
            if (string.IsNullOrEmpty(strCustomerNotDisplayedUDC))
                strCustomerNotDisplayedUDC = "1 = 1";
            else
                strCustomerNotDisplayedUDC = strCustomerNotDisplayedUDC.TrimEnd(new char[] { ',' }) + "))";

            if (string.IsNullOrEmpty(strLocationNotDisplayedUDC))
                strLocationNotDisplayedUDC = "1 = 1";
            else
                strLocationNotDisplayedUDC = strLocationNotDisplayedUDC.TrimEnd(new char[] { ',' }) + "))";

            // Trace with only revenue class 2: the chain is five "(1 = 1) AND " parts,
            // "(tblLocation.RevenueClassID = '2') AND ", one more "(1 = 1) AND " and "( 1 = 1 )".
            // Trimming leaves "(tblLocation.RevenueClassID = '2') AND ( 1 = 1 )". The closing
            // placeholder lets every group end with " AND ".
            FinalCondition = "(" + strCustomerUDC + ") AND " +
                             "(" + strCustomerNotDisplayedUDC + ") AND " +
                             "(" + strLocationUDC + ") AND " +
                             "(" + strLocationNotDisplayedUDC + ") AND " +
                             "(" + strServiceRateCode + ") AND " +
                             "(" + strRevenueClass + ") AND " +
                             "(" + strEcodeType + ") AND " +
                             "( 1 = 1 )";

            return TrimTextAndCheckLength(FinalCondition);
        }

        /// <summary>
        /// TranType elements "1,2" and "3" give "(tblTran.TranTypeID in ('1','2', '3'))". With no
        /// TranType element the result is "(1 = 1)", which is not trimmed because no " AND "
        /// follows it.
        /// </summary>
        public string FilterByTranType(string xmlString)
        {
            string strTranType = "";

            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            int intCount = 0;
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {

                        case "TranType":
                            // The counter tells the first element, which opens the IN list, apart
                            // from later ones, which extend it after a comma.
                            intCount++;

                            if (intCount == 1)
                            {
                                strTranType = "tblTran.TranTypeID in (" + QuoteList(xmlNode.SelectSingleNode("TranTypeID").InnerText);
                            }
                            else
                            {
                                strTranType = strTranType + ", " + QuoteList(xmlNode.SelectSingleNode("TranTypeID").InnerText);
                            }
                            break;
                    }
                }
            }

            if (strTranType == "")
            {
                strTranType = "1 = 1";
            }
            else
            {
                // The closing parenthesis is added only when an IN list was opened, so the
                // placeholder path stays balanced.
                strTranType += ")";
            }

            // The outer parentheses let GenerateFilterCondn join this part with AND without regard
            // to its contents.
            strTranType = "(" + strTranType + ")";

            return TrimTextAndCheckLength(strTranType);
        }

        /// <summary>
        /// Same list shape as FilterByTranType, gathering DepositTranMasterTypeID values from every
        /// DepositTranMasterType element into one IN list.
        /// </summary>
        public string FilterByDepositTranType(string xmlString)
        {
            string strDepositTranMasterType = "";
            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            int intCount = 0;
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {

                        case "DepositTranMasterType":
                            // The first element opens the IN list and later ones add their values
                            // after a comma.
                            intCount++;
                            if (intCount == 1)
                            {
                                strDepositTranMasterType = "tblDepositTranMasterType.DepositTranMasterTypeID IN (" + QuoteList(xmlNode.SelectSingleNode("DepositTranMasterTypeID").InnerText);
                            }
                            else
                            {
                                strDepositTranMasterType = strDepositTranMasterType + ", " + QuoteList(xmlNode.SelectSingleNode("DepositTranMasterTypeID").InnerText);
                            }
                            break;
                    }
                }
            }

            if (strDepositTranMasterType == "")
            {
                strDepositTranMasterType = "1 = 1";
            }
            else
            {
                strDepositTranMasterType += ")";
            }

            strDepositTranMasterType = "(" + strDepositTranMasterType + ")";

            return TrimTextAndCheckLength(strDepositTranMasterType);
        }

        /// <summary>
        /// Collects GLAccountID values from all GLAccount elements into one IN list on
        /// tblGLAccount, or returns "(1 = 1)" when there are none.
        /// </summary>
        public string FilterByGlAccount(string xmlString)
        {
            string strGLAccount = "";

            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            int intCount = 0;
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {

                        case "GLAccount":
                            intCount++;

                            if (intCount == 1)
                            {
                                strGLAccount = "tblGLAccount.GLAccountID in (" + QuoteList(xmlNode.SelectSingleNode("GLAccountID").InnerText);
                            }
                            else
                            {
                                strGLAccount = strGLAccount + ", " + QuoteList(xmlNode.SelectSingleNode("GLAccountID").InnerText);
                            }
                            break;
                    }
                }
            }

            if (strGLAccount == "")
            {
                strGLAccount = "1 = 1";
            }
            else
            {
                strGLAccount += ")";
            }

            strGLAccount = "(" + strGLAccount + ")";

            return TrimTextAndCheckLength(strGLAccount);
        }

        /// <summary>
        /// Collects GLCodeID values from all GLCode elements into one IN list on tblGlCode, or
        /// returns "(1 = 1)" when there are none.
        /// </summary>
        public string FilterByGLCode(string xmlString)
        {
            string strGLCode = "";

            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            int intCount = 0;
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {

                        case "GLCode":
                            intCount++;
                            if (intCount == 1)
                            {
                                strGLCode = "tblGlCode.GLCodeID in (" + QuoteList(xmlNode.SelectSingleNode("GLCodeID").InnerText);
                            }
                            else
                            {
                                strGLCode = strGLCode + ", " + QuoteList(xmlNode.SelectSingleNode("GLCodeID").InnerText);
                            }
                            break;
                    }
                }
            }

            if (strGLCode == "")
            {
                strGLCode = "1 = 1";
            }
            else
            {
                strGLCode += ")";
            }

            strGLCode = "(" + strGLCode + ")";

            return TrimTextAndCheckLength(strGLCode);
        }

        /// <summary>
        /// Collects PayMethodID values from all PayMethod elements into one IN list on
        /// tblPayMethod, or returns "(1 = 1)" when there are none.
        /// </summary>
        public string FilterByPayMethod(string xmlString)
        {
            string strPayMethod = "";

            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            int intCount = 0;
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {

                        case "PayMethod":
                            intCount++;

                            if (intCount == 1)
                            {
                                strPayMethod = "tblPayMethod.PayMethodID in (" + QuoteList(xmlNode.SelectSingleNode("PayMethodID").InnerText);
                            }
                            else
                            {
                                strPayMethod = strPayMethod + ", " + QuoteList(xmlNode.SelectSingleNode("PayMethodID").InnerText);
                            }
                            break;
                    }
                }
            }

            if (strPayMethod == "")
            {
                strPayMethod = "1 = 1";
            }
            else
            {
                strPayMethod += ")";
            }

            strPayMethod = "(" + strPayMethod + ")";

            return TrimTextAndCheckLength(strPayMethod);
        }

        /// <summary>
        /// Builds a single condition from the SlipFilter element; the slip type IDs are matched
        /// through a subquery on tblSlip rather than against tblTran directly.
        /// </summary>
        public string FilterByTransIdentifier(string xmlString)
        {
            /* This is not an elegant solution, but we had to put this because refund transactions show up when chck slip type filter is applied.
             * The code should work unless there is another transaction type that does not appeat on slip. */
            string strSLIPCodeID = "";
            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {
                        case "SlipFilter":
                            // Only a SlipFilter that has a TransIdentifier child contributes, and
                            // each such element overwrites the previous one, so the last one wins.
                            if (xmlNode.SelectSingleNode("TransIdentifier") != null)
                                strSLIPCodeID = "tblTran.TransIdentifier IN  (SELECT  tblSLIP.SLIPCodeID FROM tblSlip WHERE tblSLIP.SLIPTypeID IN (" +
                                    QuoteList(xmlNode.SelectSingleNode("TransIdentifier").InnerText) + ")) OR tblTran.TranTypeID NOT IN (5) ";
                            break;

                    }
                }
            }
            if (strSLIPCodeID == "")
            {
                strSLIPCodeID = "1 = 1";
            }

            // The OR inside the condition would otherwise bind to neighbouring AND terms once
            // GenerateFilterCondn joins the parts, so the whole condition is wrapped in
            // parentheses.
            strSLIPCodeID = "(" + strSLIPCodeID + ")";
            return TrimTextAndCheckLength(strSLIPCodeID);
        }

        /// <summary>
        /// Produces an inclusive range on tblTranMaster.TranDate, with both ends formatted with the
        /// date mask; if several TranDateRange elements exist, the last one overwrites the others.
        /// </summary>
        public string FilterByTranDateRange(string xmlString)
        {
            string strTranDateRange = "";
            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {
                        case "TranDateRange":
                            #region TranDateRange
                            strTranDateRange = " tblTranMaster.TranDate >= '" +
                                xmlNode.SelectSingleNode("FromDate").ToDateTimeString(_dateFormatSpecifier) +
                                "' AND tblTranMaster.TranDate <= '" +
                                xmlNode.SelectSingleNode("ThroughDate").ToDateTimeString(_dateFormatSpecifier) + "'";
                            #endregion
                            break;
                    }
                }
            }
            if (strTranDateRange == "")
            {
                strTranDateRange = "1 = 1";
            }

            strTranDateRange = "(" + strTranDateRange + ")";
            return TrimTextAndCheckLength(strTranDateRange);
        }

        /// <summary>
        /// Unlike the list builders, this returns an empty string rather than a placeholder when no
        /// tblCompany element exists. The element's own name is used as the table name, giving
        /// "tblCompany.CompanyID = 'x'", and the last element wins.
        /// </summary>
        public string FilterByCompany(string xmlString)
        {
            string strCompany = "";

            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {
                        case "tblCompany":
                            #region tblCompany
                            if (xmlNode.Name == "tblCompany")
                            {
                                strCompany = xmlNode.Name + ".CompanyID = '" + SqlEscape(xmlNode.SelectSingleNode("CompanyID").InnerText) + "'";
                            }
                            #endregion
                            break;
                    }
                }
            }
            if (strCompany != "")
            {
                strCompany = "(" + strCompany + ")";
            }
            return TrimTextAndCheckLength(strCompany);
        }

        /// <summary>
        /// GenerateFilterCondn calls this only when a CustLoc element exists. Account numbers and
        /// location numbers from all CustLoc elements are each ORed, and the two lists are then
        /// ANDed.
        /// </summary>
        public string FilterByCustNoLocNo(string xmlString)
        {
            string strCustomerNo = "";
            string strLocationNo = "";

            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {
                        case "CustLoc":
                            #region CustLoc
                            // IsInstanceOfType returns false for a null node, so a CustLoc without
                            // a LocationNo child is passed over without any null access.
                            System.Type type = typeof(System.Xml.XmlElement);
                            if (type.IsInstanceOfType(xmlNode.SelectSingleNode("LocationNo")))
                            {
                                if (strLocationNo != "")
                                {
                                    strLocationNo = strLocationNo + " OR ";
                                }
                                strLocationNo = strLocationNo + "(tblLocation.LocationNo = '" + SqlEscape(xmlNode.SelectSingleNode("LocationNo").InnerText) + "')";
                            }
                            // While no CustLoc has supplied a location number, the placeholder
                            // keeps the location side always true.
                            if (strLocationNo == "")
                            {
                                strLocationNo = "( 1 = 1 )";
                            }

                            System.Type type1 = typeof(System.Xml.XmlElement);
                            if (type1.IsInstanceOfType(xmlNode.SelectSingleNode("AccountNo")))
                            {
                                if (strCustomerNo != "")
                                {
                                    strCustomerNo = strCustomerNo + " OR ";
                                }
                                strCustomerNo = strCustomerNo + "(tblCustomer.AccountNo = '" + SqlEscape(xmlNode.SelectSingleNode("AccountNo").InnerText) + "')";
                            }
                            // The account side gets the same placeholder while no account number
                            // has been seen.
                            if (strCustomerNo == "")
                            {
                                strCustomerNo = "( 1 = 1 )";
                            }

                            #endregion
                            break;
                    }
                }
            }

            // With only account 100 given, the result is "(((tblCustomer.AccountNo = '100')) AND
            // (( 1 = 1 )))".
            strCustomerNo = "((" + strCustomerNo + ") AND (" + strLocationNo + "))";
            return TrimTextAndCheckLength(strCustomerNo);
        }

        /// <summary>
        /// ORs the UtilityStatusID of every UtilityStatusWaiting element and returns an empty
        /// string when there are none; GenerateFilterCondn then joins this with the company
        /// condition.
        /// </summary>
        public string FilterByUtilityStatusWaiting(string xmlString)
        {
            string strUtilityStatusWaiting = "";
            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {
                        case "UtilityStatusWaiting":

                            if (strUtilityStatusWaiting != "")
                            {
                                strUtilityStatusWaiting = strUtilityStatusWaiting + " OR ";
                            }
                            strUtilityStatusWaiting = strUtilityStatusWaiting + "tblUtility.UtilityStatusID = '" + SqlEscape(xmlNode.SelectSingleNode("UtilityStatusID").InnerText) + "'";
                            break;
                    }
                }
            }
            if (strUtilityStatusWaiting != "")
            {
                strUtilityStatusWaiting = "(" + strUtilityStatusWaiting + ")";
            }
            return TrimTextAndCheckLength(strUtilityStatusWaiting);
        }


        /// <summary>
        /// Every child of every BatchDetail element becomes its own equality, and all of them are
        /// ANDed, so Reference "R1" plus BatchID "7" gives "(tblBatch.Reference = 'R1' AND
        /// tblBatch.BatchID = '7')". The result is an empty string when there is no BatchDetail.
        /// </summary>
        public string FilterByBatch(string xmlString)
        {
            string strBatch = "";
            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {
                        case "BatchDetail":
                            foreach (System.Xml.XmlNode node in xmlNode.ChildNodes)
                            {
                                // Quotes are always doubled here; this path does not use
                                // SqlEscape's check for quotes that are already paired.
                                string nodeValue = node.InnerText.Replace("'", "''");

                                if (strBatch != "")
                                {
                                    strBatch += " AND ";
                                }

                                // Reference and BatchID map to columns of the same name, and any
                                // other child name is compared with tblBatch.Batch.
                                if (node.Name == "Reference")
                                {
                                    strBatch = strBatch + "tblBatch.Reference = '" + nodeValue + "'";
                                }
                                else if (node.Name == "BatchID")
                                {
                                    strBatch = strBatch + "tblBatch.BatchID = '" + nodeValue + "'";
                                }
                                else
                                {
                                    strBatch = strBatch + "tblBatch.Batch = '" + nodeValue + "'";
                                }
                            }
                            break;
                    }
                }
            }
            if (strBatch != "")
            {
                strBatch = "(" + strBatch + ")";
            }
            return TrimTextAndCheckLength(strBatch);
        }

        /// <summary>
        /// Reads the OrderBy text under SortBy and returns it as " ORDER BY ..." after checking its
        /// shape, or an empty string when no order is given.
        /// </summary>
        public string SortByCondition(string xmlString)
        {
            string strSortBy = "";
            string strOrderBy = "";

            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {
                        case "SortBy":
                            // Only OrderBy children of SortBy are read, and a later OrderBy
                            // overwrites an earlier one.
                            System.Collections.IEnumerator n1 = xmlNode.GetEnumerator();
                            while (n1.MoveNext())
                            {
                                System.Xml.XmlNode xmlNode1;
                                xmlNode1 = (System.Xml.XmlNode)n1.Current;
                                if (xmlNode1.Name == "OrderBy")
                                {
                                    strOrderBy = xmlNode1.InnerText;
                                }
                            }
                            break;
                    }
                }
            }
            // Sort orders are columns, or columns and plain text joined by +, each with ASC or DESC.
            const string sortItem = @"\s*([\w\.\[\]#]+|'[^']*')(\s*\+\s*([\w\.\[\]#]+|'[^']*'))*(\s+(ASC|DESC))?\s*";
            // The whole text must be a comma-separated list of items. Each item is a name made of
            // word characters, dots, brackets or '#', or quoted text containing no quote,
            // optionally joined to others with '+', and optionally followed by ASC or DESC in any
            // case. "tblCustomer.AccountNo DESC, tblLocation.LocationNo" passes, while anything
            // with parentheses or a semicolon throws.
            if (strOrderBy != "" && !System.Text.RegularExpressions.Regex.IsMatch(strOrderBy, "^" + sortItem + "(," + sortItem + ")*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                throw new System.ArgumentException("Invalid sort order.");
            }
            if (strOrderBy != "")
            {
                // The leading space lets callers append the clause directly after their WHERE
                // text.
                strSortBy = " ORDER BY " + strOrderBy;
            }
            else
            {
                strSortBy = "";
            }

            return TrimTextAndCheckLength(strSortBy);
        }

        /// <summary>
        /// Returns true if any ActionID under any Action element has the exact text "1"; other
        /// values, or no Action element, give false.
        /// </summary>
        public bool CheckAction(string processXML)
        {
            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(processXML);
            System.Xml.XmlNode nodeProcess = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodeProcess.GetEnumerator();
            bool actionFlag = false;
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    switch (xmlNode.Name)
                    {
                        case "Action":
                            System.Collections.IEnumerator n1 = xmlNode.GetEnumerator();
                            while (n1.MoveNext())
                            {
                                System.Xml.XmlNode xmlNode1;
                                xmlNode1 = (System.Xml.XmlNode)n1.Current;
                                if (xmlNode1.Name == "ActionID")
                                {
                                    if (xmlNode1.InnerText == "1")
                                    {
                                        actionFlag = true;
                                    }
                                }
                            }
                            break;
                    }
                }
            }

            return actionFlag;
        }

        /// <summary>
        /// Builds the code-list part of the filter: the FilterByCodes output, one part for each
        /// recognised element kind, and an OR group of work order types, all ANDed and passed
        /// through TrimTextAndCheckLength.
        /// </summary>
        public string GenerateFilterCondn(string xmlString)
        {
            // FilterByCodes runs even when no code elements exist; in that case it returns only
            // placeholders, which trim down to "( 1 = 1 )".
            string strCodes = FilterByCodes(xmlString); //CodesInUtility RevenueClass, CustomerUDC, LocationUDC, ServiceRateCode

            string strCustNoLocNo = "";
            string strDateRange = "";
            string strTranType = "";
            string strTransIdentifier = "";
            string strGLCode = "";
            string strPayMethod = "";
            string strUtilityStatusWaiting = "";
            string strBatch = "";
            string strDepositTranType = "";
            string strGLAccount = "";
            string strCompany = "";
            System.Collections.Generic.List<string> listWorkOrderType = new System.Collections.Generic.List<string>();

            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    // Each helper reparses the whole xmlString rather than this node, so a
                    // repeated element kind just recomputes the same text, which is assigned
                    // again.
                    switch (xmlNode.Name)
                    {
                        case "CustLoc":
                            strCustNoLocNo = FilterByCustNoLocNo(xmlString);
                            break;
                        case "tblCompany":
                            strCompany = FilterByCompany(xmlString);
                            break;
                        case "UtilityStatusWaiting":
                            strUtilityStatusWaiting = FilterByUtilityStatusWaiting(xmlString);
                            break;
                        case "TranDateRange":
                            strDateRange = FilterByTranDateRange(xmlString);
                            break;
                        case "TranType":
                            strTranType = FilterByTranType(xmlString);
                            break;
                        case "DepositTranMasterType":
                            strDepositTranType = FilterByDepositTranType(xmlString);
                            break;
                        case "GLAccount":
                            strGLAccount = FilterByGlAccount(xmlString);
                            break;
                        case "GLCode":
                            strGLCode = FilterByGLCode(xmlString);
                            break;
                        case "PayMethod":
                            strPayMethod = FilterByPayMethod(xmlString);
                            break;
                        case "SlipFilter":
                            strTransIdentifier = FilterByTransIdentifier(xmlString);
                            break;
                        case "tblWorkOrderType":
                            // The indexer returns the first child element with that name; its
                            // InnerXml is stored raw and escaped only when the OR group is
                            // written.
                            System.Xml.XmlElement workOrderType = xmlNode["WorkOrderTypeID"];
                            if (workOrderType != null)
                                listWorkOrderType.Add(workOrderType.InnerXml);
                            break;
                        case "BatchDetail":
                            strBatch = FilterByBatch(xmlString);
                            break;
                    }

                    // These defaults are applied after every element that has children. If the
                    // root has no such element, they stay empty and the concatenation below leaves
                    // them out.
                    if (strCustNoLocNo == "")
                    {
                        strCustNoLocNo = "( 1 = 1 )";
                    }

                    if (strDateRange == "")
                    {
                        strDateRange = "( 1 = 1 )";
                    }

                    if (strTranType == "")
                    {
                        strTranType = "( 1 = 1 )";
                    }

                    if (strDepositTranType == "")
                    {
                        strDepositTranType = "( 1 = 1 )";
                    }

                    if (strGLAccount == "")
                    {
                        strGLAccount = "( 1 = 1 )";
                    }

                    if (strGLCode == "")
                    {
                        strGLCode = "( 1 = 1 )";
                    }

                    if (strPayMethod == "")
                    {
                        strPayMethod = "( 1 = 1 )";
                    }

                    if (strBatch == "")
                    {
                        strBatch = "( 1 = 1 )";
                    }

                    if (strTransIdentifier == "")
                    {
                        strTransIdentifier = "( 1 = 1 )";
                    }
                }
            }

            // The company condition reaches the result only through this join with the
            // utility-status group; strCompany is not otherwise part of the output.
            if (strUtilityStatusWaiting != "")
            {
                strUtilityStatusWaiting = "(" + strUtilityStatusWaiting + " AND " + strCompany + ")";
            }

            // Each non-empty part is followed by " AND ", and the final "( 1 = 1 )" absorbs the
            // last one. Placeholder parts written as "( 1 = 1 ) AND " are removed later by the
            // trim.
            string strConditionCode = (strCodes == "" ? "" : strCodes + " AND ") +
                                      (strCustNoLocNo == "" ? "" : strCustNoLocNo + " AND ") +
                                      (strDateRange == "" ? "" : strDateRange + " AND ") +
                                      (strTranType == "" ? "" : strTranType + " AND ") +
                                      (strGLCode == "" ? "" : strGLCode + " AND ") +
                                      (strPayMethod == "" ? "" : strPayMethod + " AND ") +
                                      (strTransIdentifier == "" ? "" : strTransIdentifier + " AND ") +
                                      (strUtilityStatusWaiting == "" ? "" : strUtilityStatusWaiting + " AND ") +
                                      (strBatch == "" ? "" : strBatch + " AND ") +
                                      (strDepositTranType == "" ? "" : strDepositTranType + " AND ") +
                                      (strGLAccount == "" ? "" : strGLAccount + " AND ") + "( 1 = 1 )";
            // Work order types are ORed in one group added after the fixed chain, so types 3 and 4
            // append " AND (tblWorkOrder.WorkOrderTypeID = '3' OR tblWorkOrder.WorkOrderTypeID =
            // '4')".
            if (listWorkOrderType.Count > 0)
            {
                System.Text.StringBuilder sbWorkOrderType = new System.Text.StringBuilder(strConditionCode);
                sbWorkOrderType.Append(" AND (");
                for (int i = 0; i < listWorkOrderType.Count; i++)
                {
                    sbWorkOrderType.Append("tblWorkOrder.WorkOrderTypeID");
                    sbWorkOrderType.Append(" = '");
                    sbWorkOrderType.Append(SqlEscape(listWorkOrderType[i]));
                    sbWorkOrderType.Append("'");
                    if (i < listWorkOrderType.Count - 1)
                    {
                        sbWorkOrderType.Append(" OR ");
                    }
                }
                sbWorkOrderType.Append(")");
                strConditionCode = sbWorkOrderType.ToString();
            }

            return TrimTextAndCheckLength(strConditionCode);
        }

        /// <summary>
        /// The result is four ANDed parts: code conditions, the date range, the amount range, and
        /// conditions built from the columns of tbl-named elements. The order of the steps matters,
        /// because CheckForDate must remove fully handled date elements before the column pass
        /// reads the document.
        /// </summary>
        public string GenerateFilter(string xmlString, bool? isReport = null)
        {
            try
            {
                string strCondition = "";
                string strQuery = "";
                bool chkvalue = false;
                string truevalue = "";

                // Clearing both properties first stops ranges from a previous call on this
                // instance from leaking into this one.
                DateRange = "";
                AmountRange = "";

                // Date ranges are done beforehand to filter out unwanted nodes from the xml
                string newXmlString = CheckForDate(xmlString, isReport);

                // CheckForAmount reads the original xmlString and passes its result back only
                // through AmountRange.
                CheckForAmount(xmlString);


                // A missing range becomes an always-true placeholder, so the final AND chain is
                // always well formed.
                if (DateRange == "")
                {
                    DateRange = "( 1 = 1 )";
                }

                if (AmountRange == "")
                {
                    AmountRange = "( 1 = 1 )";
                }


                System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
                xmltext.LoadXml(newXmlString);
                System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
                System.Collections.IEnumerator n = nodesearch.GetEnumerator();
                // Remembers the name of the last table element processed: a repeat of the same
                // name extends the current OR group, and a different name closes it and opens a
                // new AND group.
                string prvTblName = "";

                #region Parse Node
                while (n.MoveNext())
                {
                    System.Xml.XmlNode xmlNode;
                    xmlNode = (System.Xml.XmlNode)n.Current;
                    // Reset for each top-level element, so every table element builds its own
                    // condition from scratch.
                    strCondition = "";
                    if (xmlNode.HasChildNodes)
                    {
                        // Only elements whose names start with the case-sensitive prefix "tbl" are
                        // treated as tables here; other elements were handled by the earlier
                        // steps.
                        if (IdentifyTable(xmlNode.Name))
                        {

                            // The first table opens the outer parenthesis, and each later change
                            // of table name closes the current group and opens the next one with
                            // AND.
                            if (xmlNode.Name != prvTblName)
                            {
                                if (strQuery == "")
                                {
                                    strQuery = strQuery + "(";
                                }
                                else
                                {
                                    strQuery = strQuery + ") AND (";
                                }
                            }

                            // Elements with the same name in a row are alternatives: their
                            // conditions are ORed inside one group.
                            if (xmlNode.Name == prvTblName)
                            {
                                strQuery = strQuery + " OR  ";
                            }

                            System.Collections.IEnumerator n1 = xmlNode.GetEnumerator();
                            // Set once the first child has been handled, so that later children of
                            // this element wrap the running condition before extending it.
                            bool added = false;
                            while (n1.MoveNext())
                            {
                                System.Xml.XmlNode xmlNode1;
                                xmlNode1 = (System.Xml.XmlNode)n1.Current;
                                // Trace for children X and Y: after X the condition is "tblA.X =
                                // 'v'"; before Y it becomes "(tblA.X = 'v'", then " AND tblA.Y =
                                // 'w'" is appended and ")" closes it, giving "(tblA.X = 'v' AND
                                // tblA.Y = 'w')".
                                if (added && strCondition != "" && xmlNode.Name == prvTblName)
                                {
                                    strCondition = "(" + strCondition;
                                }
                                else if (strCondition != "" && xmlNode.Name != prvTblName)
                                {
                                    strCondition += ")";
                                }

                                //Only the special columns are turned into conditions
                                if ((xmlNode1.HasChildNodes &&
                                        (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_DATE.ToString())) > 0 ||
                                         CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_NO.ToString())) > 0 ||
                                         CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_ISPOSTED.ToString())) > 0 ||
                                         CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_ID.ToString())) > 0 ||
                                         CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_FROM.ToString())) > 0 ||
                                         CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_THROUGH.ToString())) > 0 ||
                                         CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_ISACTIVE.ToString())) > 0 ||
                                         CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_ISSHUTOFF.ToString())) > 0 ||
                                         CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_ISOPEN.ToString())) > 0 ||
                                         CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_USERCREATED.ToString())) > 0 ||
                                         CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_WILLPRENOTIFY.ToString())) > 0 ||
                                         CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_ISBANKRUPT.ToString())) > 0 ||
                                         (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_NUMBER.ToString())) > 0 ||
                                          CharCount(xmlNode1.Name, ColumnMapping.WillEmailBill) > 0 ||
                                          CharCount(xmlNode1.Name, ColumnMapping.IsExport) > 0 ||
                                          CharCount(xmlNode1.Name, ColumnMapping.StreetName) > 0 ||
                                          CharCount(xmlNode1.Name, ColumnMapping.Region) > 0))) ||
                                    (CharCount(xmlNode1.Name, "UserAltered") > 0 ||
                                     CharCount(xmlNode1.Name, "IsSuppressed") > 0 ||
                                     CharCount(xmlNode1.Name, "HasEmail") > 0 ||
                                     CharCount(xmlNode1.Name, "EmailAdrs") > 0) ||
                                    CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_ISMETERON.ToString())) > 0)
                                {
                                    // Only the HasChildNodes test covers the first group of names;
                                    // the four literal names and the meter-on marker qualify even
                                    // when empty. The table and column names are checked before
                                    // either is written into the condition.
                                    CheckSqlNames(xmlNode, xmlNode1);
                                    // Date format is done here because date format must also be used for single date conditions

                                    if (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_DATE.ToString())) > 0)
                                    {
                                        // The value is rewritten in place with the date mask, so
                                        // every date comparison built below uses the same format
                                        // as the range conditions.
                                        xmlNode1.InnerText = xmlNode1.ToDateTimeString(_dateFormatSpecifier);
                                    }

                                    // When the value contains the MSC_ISNOTNULL message text, the
                                    // column is written with that text instead of being compared
                                    // with a quoted value.
                                    if (CharCount(xmlNode1.InnerText, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_ISNOTNULL.ToString())) > 0)
                                    {
                                        chkvalue = true;
                                        truevalue = Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_ISNOTNULL.ToString());
                                    }

                                    // The element already has a condition, so this column is
                                    // joined to it with AND.
                                    if (strCondition != "")
                                    {
                                        if (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_FROM.ToString())) > 0 || CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_THROUGH.ToString())) > 0)
                                        {
                                            if (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_FROM.ToString())) > 0)
                                            {
                                                // For a From column, StripEndTags removes the marker
                                                // to get the real column name, and the value becomes
                                                // an inclusive lower bound.
                                                strCondition = strCondition + " AND " + xmlNode.Name + "." + StripEndTags(xmlNode1.Name) +
                                                    " >= '" + SqlEscape(xmlNode1.InnerText) + "'";
                                            }
                                            else
                                            {
                                                strCondition = strCondition + " AND " + xmlNode.Name + "." + StripEndTags(xmlNode1.Name) +
                                                    " <= '" + SqlEscape(xmlNode1.InnerText) + "'";
                                            }
                                            // A range bound never uses the not-null form, so the
                                            // flag is cleared on this path.
                                            chkvalue = false;
                                        }
                                        else if (!chkvalue)
                                        {
                                            strCondition = strCondition + " AND " + xmlNode.Name + "." + xmlNode1.Name +
                                                " = '" + SqlEscape(xmlNode1.InnerText) + "'";
                                        }
                                        else
                                        {
                                            strCondition = strCondition + " AND " + xmlNode.Name + "." + xmlNode1.Name + " " + truevalue;
                                        }
                                    }
                                    else
                                    {
                                        // This is the element's first condition, so it is assigned
                                        // rather than appended.
                                        if ((!chkvalue && CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_FROM.ToString())) > 0) || CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_THROUGH.ToString())) > 0)
                                        {
                                            if (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_FROM.ToString())) > 0)
                                            {
                                                strCondition = xmlNode.Name + "." + StripEndTags(xmlNode1.Name) + " >= '" + SqlEscape(xmlNode1.InnerText) + "'";
                                            }
                                            else
                                            {
                                                strCondition = xmlNode.Name + "." + StripEndTags(xmlNode1.Name) + " <= '" + SqlEscape(xmlNode1.InnerText) + "'";
                                            }
                                        }
                                        else if (!chkvalue)
                                        {
                                            strCondition = xmlNode.Name + "." + xmlNode1.Name + " = '" + SqlEscape(xmlNode1.InnerText) + "'";
                                        }
                                        else
                                        {
                                            strCondition = xmlNode.Name + "." + xmlNode1.Name + " " + truevalue;
                                        }
                                    }
                                    // Both not-null settings are cleared after every qualifying
                                    // column, so they never carry over to the next one.
                                    chkvalue = false;
                                    truevalue = "";
                                }

                                // A table element whose children produced nothing still adds an
                                // always-true term, so the group stays syntactically valid.
                                if (strCondition == "")
                                {
                                    strCondition = "1 = 1";
                                }

                                // Closes the parenthesis that the wrap step opened before this
                                // child was appended.
                                if (added && strCondition != "")
                                {
                                    strCondition += ")";
                                }
                                prvTblName = xmlNode.Name;
                                added = true;
                            }
                            // If middile of the string then no RIGHT_PARANTHESIS is added
                            if (strQuery == "")
                            {
                                strQuery = strCondition + ")";
                            }
                            else
                            {
                                // Appended after "(", ") AND (" or " OR  ", so the group structure
                                // built above stays balanced.
                                strQuery = strQuery + strCondition;
                            }
                        }
                    }
                }
                #endregion

                // Closes the last open group. Trace: tblA with X=1, tblA with X=2 and tblB with
                // Y=3 give "(tblA.X = '1' OR  tblA.X = '2') AND (tblB.Y = '3')".
                if (strQuery != "")
                {
                    strQuery = strQuery + ")";
                }
                if (strQuery == "")
                {
                    strQuery = "( 1 = 1 )";
                }

                // GenerateFilterCondn gets the original xmlString, so code elements are read
                // whether or not CheckForDate removed anything.
                string strCodeConditions = GenerateFilterCondn(xmlString);

                // With no filters at all every part is a placeholder, and the trim reduces "( 1 =
                // 1 ) AND ( 1 = 1 ) AND ( 1 = 1 ) AND ( 1 = 1 )" to "( 1 = 1 )".
                string condn = strCodeConditions + " AND " +
                                DateRange + " AND " +
                                AmountRange + " AND " +
                                strQuery;
                return TrimTextAndCheckLength(condn);
            }
            finally
            {
            }
        }

        /// <summary>
        /// True only when the name begins with lowercase "tbl"; this decides which elements the
        /// date, amount and column passes treat as tables.
        /// </summary>
        private bool IdentifyTable(string nodeName)
        {
            try
            {
                if (nodeName.Substring(0, 3) == "tbl")
                {
                    return true;
                }
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Counts matches by moving one character past each match, so overlapping matches are all
        /// counted. Callers only test whether the count is above zero, which makes this a contains
        /// test.
        /// </summary>
        private static int CharCount(string strSource, string strToCount)
        {
            try
            {
                int intCountPos = 0;
                // Each pass searches again in what remains after the last match position.
                for (int intPos = strSource.IndexOf(strToCount); intPos != -1; intPos = strSource.IndexOf(strToCount))
                {
                    intCountPos++;
                    strSource = strSource.Substring(intPos + 1);
                }
                return intCountPos;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Scans tbl-named elements and the "master" element for date columns and writes the date
        /// condition into DateRange. It returns the document text with fully handled elements
        /// removed, so GenerateFilter's column pass does not turn those dates into conditions
        /// again.
        /// </summary>
        private string CheckForDate(string xmlString, bool? isReport = null)
        {
            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            string strQuery = "";
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    if (IdentifyTable(xmlNode.Name) || (xmlNode.Name == "master"))
                    {
                        //From and to date check variables
                        bool fromdate = false;
                        // The from, through and year-1900 flags are reset for each element, so a
                        // range is complete only when both of its ends are in the same element.
                        bool todate = false;
                        bool fromdateyear = false;
                        bool todateyear = false;
                        System.Collections.IEnumerator n1 = xmlNode.GetEnumerator();
                        while (n1.MoveNext())
                        {
                            System.Xml.XmlNode xmlNode1;
                            xmlNode1 = (System.Xml.XmlNode)n1.Current;
                            //Check for a single date
                            if ((xmlNode1.Name == "TranDate"))
                            {
                                // A column named exactly TranDate is a single-day filter. It
                                // replaces any query built so far unless its year is 1900, which
                                // checkyear treats as no date.
                                CheckSqlNames(xmlNode, xmlNode1);
                                if (!checkyear(xmlNode1.ToDateTime().Value))
                                {
                                    if (isReport.HasValue && isReport.Value)
                                        strQuery = xmlNode.Name + "." + StripEndTags(xmlNode1.Name) +
                                            " = '" + xmlNode1.ToDateTimeString(_dateTimeFormatSpecifier) + "'";
                                    else
                                        strQuery = xmlNode.Name + "." + StripEndTags(xmlNode1.Name) +
                                            " = '" + xmlNode1.ToDateTimeString(_dateFormatSpecifier) + "'";
                                }
                                // The whole parent element is removed, not only the TranDate
                                // column, so its other columns never reach the column pass.
                                xmltext.DocumentElement.RemoveChild(xmlNode);
                            }
                            else if (!((CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_FROM.ToString())) <= 0) || (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_DATE.ToString())) <= 0)) ||
                                        !((CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_THROUGH.ToString())) <= 0) || (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_DATE.ToString())) <= 0)))
                            {
                                // !((a <= 0) || (b <= 0)) means both markers occur, so this branch
                                // takes names containing the date marker together with either the
                                // From or the Through marker.
                                CheckSqlNames(xmlNode, xmlNode1);
                                if (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_FROM.ToString())) > 0)
                                {
                                    // Report calls keep the full date-time mask; all other calls
                                    // compare by date only.
                                    if (isReport.HasValue && isReport.Value)
                                        strQuery = xmlNode.Name + "." + StripEndTags(xmlNode1.Name) +
                                            " >= '" + xmlNode1.ToDateTimeString(_dateTimeFormatSpecifier) + "'";
                                    else
                                        strQuery = xmlNode.Name + "." + StripEndTags(xmlNode1.Name) +
                                            " >= '" + xmlNode1.ToDateTimeString(_dateFormatSpecifier) + "'";

                                    // A From bound replaces any query built so far; its year is
                                    // noted so that a pair of 1900 bounds can be dropped below.
                                    if (checkyear(xmlNode1.ToDateTime().Value))
                                    {
                                        fromdateyear = true;
                                    }
                                    fromdate = true;
                                }
                                else if (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_THROUGH.ToString())) > 0)
                                {
                                    // A Through bound is appended to a From bound already in the
                                    // query, giving "x >= 'a' AND x <= 'b'".
                                    if (isReport.HasValue && isReport.Value)
                                        strQuery = (strQuery == "" ? "" : strQuery + " AND ") + xmlNode.Name + "." + StripEndTags(xmlNode1.Name) +
                                            " <= '" + xmlNode1.ToDateTimeString(_dateTimeFormatSpecifier) + "'";
                                    else
                                        strQuery = (strQuery == "" ? "" : strQuery + " AND ") + xmlNode.Name + "." + StripEndTags(xmlNode1.Name) +
                                            " <= '" + xmlNode1.ToDateTimeString(_dateFormatSpecifier) + "'";

                                    if (checkyear(xmlNode1.ToDateTime().Value))
                                    {
                                        todateyear = true;
                                    }
                                    todate = true;
                                }
                                // If both from and to fields are specified then only remove the node from the xml
                                if (fromdate && todate)
                                {
                                    // Only an element that supplied both ends is removed; with one
                                    // end it stays in the document, and the column pass turns that
                                    // column into a condition as well.
                                    xmltext.DocumentElement.RemoveChild(xmlNode);
                                }
                                // A range whose two ends both fall in year 1900 is treated as no
                                // date filter, and the query built for it is discarded.
                                if (fromdateyear && todateyear)
                                {
                                    strQuery = "";
                                }
                            }
                        }
                    }
                }
            }
            if (strQuery != "")
            {
                // DateRange is changed only when a condition survived, so GenerateFilter's
                // placeholder default still applies otherwise.
                DateRange = "(" + strQuery + ")";
            }
            // The returned text reflects the removals above, and GenerateFilter parses it for the
            // column pass.
            return xmltext.OuterXml;
        }

        /// <summary>
        /// True only for the year 1900; the date builders treat that year as an unset date.
        /// </summary>
        private bool checkyear(System.DateTime dtDateRange)
        {
            bool blnYear = false;
            if (System.Convert.ToString(dtDateRange.Year) == "1900")
            {
                blnYear = true;
            }
            return blnYear;
        }

        /// <summary>
        /// Turns a range column name into its real column name. When the trimmed name ends with the
        /// From or Through marker, every occurrence of that marker is removed, not only the one at
        /// the end.
        /// </summary>
        private string StripEndTags(string item)
        {
            string strFrom = Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_FROM.ToString());
            string strTo = Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_THROUGH.ToString());
            if (item.Trim().EndsWith(strFrom))
            {
                item = Replace(item, strFrom, "");
            }
            else if (item.Trim().EndsWith(strTo))
            {
                item = Replace(item, strTo, "");
            }
            return item;
        }

        /// <summary>
        /// Removes or replaces every occurrence of strFind from left to right without rescanning
        /// replaced text, so Replace("aXbX", "X", "") gives "ab".
        /// </summary>
        private string Replace(System.String strText, System.String strFind, System.String strReplace)
        {
            int intPos;
            string strTempHolder = "";
            for (; ; )
            {
                intPos = strText.IndexOf(strFind);
                if (intPos == -1)
                {
                    break;
                }
                else
                {
                    // Copies the text before the match plus the replacement, then continues in the
                    // text after the match.
                    strTempHolder = strTempHolder + strText.Substring(0, intPos) + strReplace;
                    strText = strText.Substring(intPos + strFind.Length);
                }
            }
            if (strText.Length > 0)
                strTempHolder = strTempHolder + strText;
            return strTempHolder;
        }

        /// <summary>
        /// Reads the first IsBillGroup value anywhere in the limit options XML. byte.TryParse
        /// leaves 0 when the value is missing, not a number, or outside 0 to 255.
        /// </summary>
        public byte GetIsBillgroup(string limitOptions)
        {
            byte isBillGroup = 0;
            using (System.IO.StringReader reader = new System.IO.StringReader(limitOptions))
            {
                System.Xml.XPath.XPathDocument doc = new System.Xml.XPath.XPathDocument(reader);
                System.Xml.XPath.XPathNavigator nav = doc.CreateNavigator();
                Utilities utilities = new Utilities();
                string isBillgroup = utilities.GetXMLValue(nav, "//IsBillGroup");
                byte.TryParse(isBillgroup, out isBillGroup);
            }
            return isBillGroup;
        }

        /// <summary>
        /// Date-only mask used for comparisons in non-report filters, for service dates and for
        /// transaction date ranges.
        /// </summary>
        private string _dateFormatSpecifier = NORDABEX.UMS.FCL.Resource.Utils.DateTimeFormatSpecifierEx.ToFormatSpecifierString(NORDABEX.UMS.FCL.Resource.Utils.DateTimeFormatSpecifier.DateMask, false);
        /// <summary>
        /// Date-time mask used only by CheckForDate when isReport is true.
        /// </summary>
        private string _dateTimeFormatSpecifier = NORDABEX.UMS.FCL.Resource.Utils.DateTimeFormatSpecifierEx.ToFormatSpecifierString(NORDABEX.UMS.FCL.Resource.Utils.DateTimeFormatSpecifier.DateTimeMask, false);

        /// <summary>
        /// Finds amount bounds the same way CheckForDate finds date bounds and writes them to
        /// AmountRange; each value is parsed as a decimal before it goes into the SQL text.
        /// </summary>
        private void CheckForAmount(string xmlString)
        {
            System.Xml.XmlDocument xmltext = new System.Xml.XmlDocument();
            xmltext.LoadXml(xmlString);
            System.Xml.XmlNode nodesearch = xmltext.DocumentElement;
            System.Collections.IEnumerator n = nodesearch.GetEnumerator();
            string strQuery = "";
            while (n.MoveNext())
            {
                System.Xml.XmlNode xmlNode;
                xmlNode = (System.Xml.XmlNode)n.Current;
                if (xmlNode.HasChildNodes)
                {
                    if (IdentifyTable(xmlNode.Name) || (xmlNode.Name == "master"))
                    {
                        //From and to amount check variables
                        bool fromamount = false;
                        bool toamount = false;
                        System.Collections.IEnumerator n1 = xmlNode.GetEnumerator();
                        while (n1.MoveNext())
                        {
                            System.Xml.XmlNode xmlNode1;
                            xmlNode1 = (System.Xml.XmlNode)n1.Current;

                            // Takes names that contain the amount marker together with either the
                            // From or the Through marker.
                            if (!((CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_FROM.ToString())) <= 0) || (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_AMOUNT.ToString())) <= 0)) ||
                                        !((CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_THROUGH.ToString())) <= 0) || (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_AMOUNT.ToString())) <= 0)))
                            {
                                CheckSqlNames(xmlNode, xmlNode1);
                                if (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_FROM.ToString())) > 0)
                                {
                                    // Convert.ToDecimal uses the current culture and throws
                                    // FormatException for text that is not a number; the parsed
                                    // value is written back with decimal.ToString().
                                    strQuery = xmlNode.Name + "." + StripEndTags(xmlNode1.Name) + " >= '" + System.Convert.ToDecimal(xmlNode1.InnerText).ToString() + "'";
                                    fromamount = true;
                                }
                                else if (CharCount(xmlNode1.Name, Globalization.GetServerMessage(Enumerations.Miscellaneous.MSC_THROUGH.ToString())) > 0)
                                {
                                    // A Through bound joins an earlier From bound with AND, giving
                                    // "x >= '10' AND x <= '50'".
                                    strQuery = (strQuery == "" ? "" : strQuery + " AND ") + xmlNode.Name + "." + StripEndTags(xmlNode1.Name) + " <= '" + System.Convert.ToDecimal(xmlNode1.InnerText).ToString() + "'";
                                    toamount = true;
                                }
                                // If both from and to fields are specified then only remove the node from the xml
                                if (fromamount && toamount)
                                {
                                    xmltext.DocumentElement.RemoveChild(xmlNode);
                                }
                            }
                        }
                    }
                }
            }
            if (strQuery != "")
            {
                // AmountRange is set only when a bound was found; otherwise GenerateFilter's
                // placeholder stays in effect.
                AmountRange = "(" + strQuery + ")";
            }
        }
    }
}
