using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
  /// <summary>
  /// This class is the base class for secured requests.
  /// </summary>
  [Serializable]
  [DebuggerStepThrough()]
  [DataContract(Namespace="http://ws.taxwareenterprise.com")]
  [XmlType(Namespace="http://ws.taxwareenterprise.com")]
  public abstract class SecuredRequest
  {
    /// <summary>
    /// Every derived request reads SecuritySubject as non-null. An unset subject becomes an empty
    /// one with null UserName and Password rather than an omitted element.
    /// </summary>
    private SecuritySubject _secrtySbj;

    /// <summary>
    /// The credentials needed to verify and/or decrypt request.
    /// </summary>
    [XmlElement("secrtySbj",IsNullable =false)]
    [DataMember(Name="secrtySbj", IsRequired = false)]
    public virtual SecuritySubject SecuritySubject
    {
      // With IsNullable = false, setting this to null only resets it to a fresh empty subject on
      // the next read.
      get
      {
        if(_secrtySbj == null)
        {
          _secrtySbj = new SecuritySubject();
        }
        return _secrtySbj;
      }
      set {_secrtySbj = value;}
    }
  }
}
