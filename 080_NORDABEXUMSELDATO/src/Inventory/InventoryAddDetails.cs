/*
 * Pairs a serial number with a received date. With no constructor or Refresh, they start as null
 * and DateTime.MinValue.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Inventory
{
    [Serializable()]
    public class InventoryAddDetails
    {
        #region Private fields
        
         private string strSerialNo;
         private DateTime dtDateAltered;
        #endregion

        #region Public Properties

     public string SerialNo
    {
        get { return strSerialNo; }
        set { strSerialNo = value; }
    }

    /// <summary>
    /// Backed by dtDateAltered, the only date field.
    /// </summary>
    public DateTime DateReceived
    {
        get { return dtDateAltered; }
        set { dtDateAltered = value; }
    }


        #endregion
        
    }
}
