/*
 * Bit flags naming user fields for filtering; Default is 15, every field except DisplayName.
 */
using System;

namespace NORDABEX.UMS.Client.Common.Controllers.Admin.Security
{
  [Flags]
  public enum UserFilterConditionsType
  {
    None = 0,
    UserID       = 1,
    FirstName    = 2,
    MiddleName   = 4,
    LastName     = 8,
    DisplayName  = 16,
    Default      = (UserID | FirstName | MiddleName | LastName)
  }
}
