/*
 * Holds the names and codes shared by the exception layer: the resource base names and the
 * assembly they are loaded from, the field placeholder and separator used to split and fill
 * messages, and the numeric error codes.
 */
using System.Resources;

namespace NORDABEX.UMS.ExceptionManager
{
    public class ExceptionConstants
    {
        public const string EXCEPTION_LABEL_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.ClientLabels";
        public const string EXCEPTION_MESSAGE_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.ClientMessages";
        public const string EXCEPTION_SERVER_MESSAGE_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.ServerMessages";
        public const string FIELD_GET_PATTERN = @"%%FIELD";
        public const string FIELD_REPLACE_PATTERN = @"%%FIELD%%";
        public const char FIELD_SEPERATOR = ',';
        public const string FIELD_CONCAT = @"%%";
        public const string RESOURCE_ASSEMBLY = "NORDABEX.UMS.Shared.FCL.Resource";

        /// <summary>
        /// FacadeException builds per-column messages only when its error code equals this value.
        /// </summary>
        public const int INT_InformationIsAlreadyPresent = 90001;
        public const int ERRORCODE_GENERIC = 99999;
        public const string VALIDATION_FAIL_ERRORCODE = "123";
    }
}
