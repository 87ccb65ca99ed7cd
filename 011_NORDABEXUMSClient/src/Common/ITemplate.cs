/*
 * Contract for saving, selecting and deleting templates; save and delete take strings, while
 * select takes an integer ID.
 */
using System;

namespace NORDABEX.UMS.Client.Common
{
    public interface ITemplate
    {
       void  SaveTemplate(String strmode,String strtemplateID,String strtemplateName);
       void SelectTemplate(int templateID);
       void DeleteTemplate(String strtemplateXML);
    }  ///End of Interface
}
