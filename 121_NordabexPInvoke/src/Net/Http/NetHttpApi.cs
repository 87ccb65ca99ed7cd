/*
 * Reads, creates and deletes URL reservation ACLs through the native HTTP server configuration
 * API. Each public method brackets its work with HttpInitialize and HttpTerminate. It builds a
 * native record in CoTaskMem memory with Marshal.StructureToPtr, makes the native call, and turns
 * any nonzero status into a Win32Exception. Memory and HttpTerminate are released in finally
 * blocks, so both run whether the native call succeeds or throws.
 */
using System;
using System.Runtime.InteropServices;
using Nordabex.PInvoke.Native;
using Nordabex.PInvoke.Native.Http;

namespace Nordabex.PInvoke.Net.Http
{
    public static class NetHttpApi
    {
        /// <summary>
        /// Looks up the ACL for one exact URL prefix using a two-call size pattern. The first call
        /// passes an output length of 0 so the API reports the size it needs. If that call returns
        /// insufficient buffer with, say, outParamSize 200, a 200-byte block replaces the empty one
        /// and the second call fills it. Any other nonzero status from the first call skips the
        /// retry and throws.
        /// </summary>
        public static NetUrlAcl QueryUrlAcl(string url)
        {
            var retVal = HttpInitialize();
            retVal.ThrowWin32ExceptionOnError(ErrorCodes.NoError);

            var urlAcl = new HTTP_SERVICE_CONFIG_URLACL_SET();
            // Both pointers start at zero so the finally block frees only what was actually
            // allocated.
            var pInputConfigInfo = IntPtr.Zero;
            var pOutputConfigInfo = IntPtr.Zero;

            try
            {
                var queryDesc = new HTTP_SERVICE_CONFIG_URLACL_KEY(url);
                var inputConfigInfoQuery = new HTTP_SERVICE_CONFIG_URLACL_QUERY();
                inputConfigInfoQuery.QueryDesc = HTTP_SERVICE_CONFIG_QUERY_TYPE.HttpServiceConfigQueryExact;
                inputConfigInfoQuery.KeyDesc = queryDesc;
                inputConfigInfoQuery.dwToken = 0;

                // The size comes from the marshaled layout, because the native call reads the
                // unmanaged copy rather than the managed struct.
                int inputConfigInfoSize = Marshal.SizeOf(typeof(HTTP_SERVICE_CONFIG_URLACL_QUERY));
                pInputConfigInfo = Marshal.AllocCoTaskMem(inputConfigInfoSize);
                Marshal.StructureToPtr(inputConfigInfoQuery, pInputConfigInfo, false);

                // Placeholder output block for the size probe. It is freed and replaced when the
                // API reports a larger required size.
                pOutputConfigInfo = Marshal.AllocCoTaskMem((Int32)0);
                // Marshal.SizeOf on the instance gives the same value as the type-based size
                // above.
                inputConfigInfoSize = Marshal.SizeOf(inputConfigInfoQuery);
                int outParamSize;
                retVal = HttpApi.HttpQueryServiceConfiguration(IntPtr.Zero, HTTP_SERVICE_CONFIG_ID.HttpServiceConfigUrlAclInfo, pInputConfigInfo, inputConfigInfoSize, pOutputConfigInfo, 0, out outParamSize, IntPtr.Zero);
                if (retVal == ErrorCodes.InsufficientBuffer.ToUInt32())
                {
                    Marshal.FreeCoTaskMem(pOutputConfigInfo);
                    pOutputConfigInfo = Marshal.AllocCoTaskMem(outParamSize);
                    retVal = HttpApi.HttpQueryServiceConfiguration(IntPtr.Zero, HTTP_SERVICE_CONFIG_ID.HttpServiceConfigUrlAclInfo, pInputConfigInfo, inputConfigInfoSize, pOutputConfigInfo, outParamSize, out outParamSize, IntPtr.Zero);
                }
                // Checks whichever status came last, from the probe or from the retry. Any nonzero
                // value throws here.
                retVal.ThrowWin32ExceptionOnError(ErrorCodes.NoError);

                // Reads the record out of the output block, which has to happen before the finally
                // block frees it.
                urlAcl = (HTTP_SERVICE_CONFIG_URLACL_SET)Marshal.PtrToStructure(pOutputConfigInfo, typeof(HTTP_SERVICE_CONFIG_URLACL_SET));

                // ToSidList parses the SDDL string in the returned parameters into one SID per
                // access entry.
                return new NetUrlAcl(urlAcl.KeyDesc.pUrlPrefix, urlAcl.ParamDesc.ToSidList());
            }
            finally
            {
                if (pInputConfigInfo != IntPtr.Zero) Marshal.FreeCoTaskMem(pInputConfigInfo);
                if (pOutputConfigInfo != IntPtr.Zero) Marshal.FreeCoTaskMem(pOutputConfigInfo);

                // Runs even when the lookup throws, pairing the HttpInitialize call that succeeded
                // above.
                HttpTerminate();
            }
        }

        /// <summary>
        /// Extension that writes the ACL for value.Url, granting access to each listed SID. If a
        /// reservation already exists for that URL, it is deleted using the same record and the set
        /// is retried, so an existing ACL is replaced rather than merged. An empty SID list yields
        /// a DACL with no entries.
        /// </summary>
        public static void CreateUrlAcl(this NetUrlAcl value)
        {
            var retVal = HttpInitialize();
            retVal.ThrowWin32ExceptionOnError(ErrorCodes.NoError);

            var pConfigInfo = IntPtr.Zero;
            try
            {
                var keyDesc = new HTTP_SERVICE_CONFIG_URLACL_KEY(value.Url);
                var paramDesc = new HTTP_SERVICE_CONFIG_URLACL_PARAM(value.SecurityIdentifiers.ToSecurityDescriptorString());
                var configInfo = new HTTP_SERVICE_CONFIG_URLACL_SET();
                configInfo.KeyDesc = keyDesc;
                configInfo.ParamDesc = paramDesc;

                // Unmanaged size of the record, used both to allocate the block and as the length
                // passed to the native calls.
                var configInfoSize = Marshal.SizeOf(typeof(HTTP_SERVICE_CONFIG_URLACL_SET));
                pConfigInfo = Marshal.AllocCoTaskMem(configInfoSize);
                Marshal.StructureToPtr(configInfo, pConfigInfo, false);
                configInfoSize = Marshal.SizeOf(configInfo);

                retVal = HttpApi.HttpSetServiceConfiguration(IntPtr.Zero, HTTP_SERVICE_CONFIG_ID.HttpServiceConfigUrlAclInfo, pConfigInfo, configInfoSize, IntPtr.Zero);
                // AlreadyExists triggers delete-then-set. A failed delete throws before the second
                // set is attempted.
                if (retVal == ErrorCodes.AlreadyExists.ToUInt32())
                {
                    retVal = HttpApi.HttpDeleteServiceConfiguration(IntPtr.Zero, HTTP_SERVICE_CONFIG_ID.HttpServiceConfigUrlAclInfo, pConfigInfo, configInfoSize, IntPtr.Zero);
                    retVal.ThrowWin32ExceptionOnError(ErrorCodes.NoError);
                    retVal = HttpApi.HttpSetServiceConfiguration(IntPtr.Zero, HTTP_SERVICE_CONFIG_ID.HttpServiceConfigUrlAclInfo, pConfigInfo, configInfoSize, IntPtr.Zero);
                }
                // Covers the status of either the first set or the retried one.
                retVal.ThrowWin32ExceptionOnError(ErrorCodes.NoError);
            }
            finally
            {
                if (pConfigInfo != IntPtr.Zero) Marshal.FreeCoTaskMem(pConfigInfo);
                HttpTerminate();
            }
        }

        /// <summary>
        /// Extension that removes the reservation for value.Url. The record it passes carries the
        /// URL and the SDDL built from the current SID list.
        /// </summary>
        public static void DeleteUrlAcl(this NetUrlAcl value)
        {
            HttpInitialize().ThrowWin32ExceptionOnError(ErrorCodes.NoError);

            var pConfigInfo = IntPtr.Zero;
            try
            {
                var keyDesc = new HTTP_SERVICE_CONFIG_URLACL_KEY(value.Url);
                var paramDesc = new HTTP_SERVICE_CONFIG_URLACL_PARAM(value.SecurityIdentifiers.ToSecurityDescriptorString());
                var configInfo = new HTTP_SERVICE_CONFIG_URLACL_SET();
                configInfo.KeyDesc = keyDesc;
                configInfo.ParamDesc = paramDesc;

                var configInfoSize = Marshal.SizeOf(typeof(HTTP_SERVICE_CONFIG_URLACL_SET));
                pConfigInfo = Marshal.AllocCoTaskMem(configInfoSize);
                Marshal.StructureToPtr(configInfo, pConfigInfo, false);
                configInfoSize = Marshal.SizeOf(configInfo);

                // Any nonzero status from the delete surfaces as a Win32Exception.
                HttpApi.HttpDeleteServiceConfiguration(IntPtr.Zero, HTTP_SERVICE_CONFIG_ID.HttpServiceConfigUrlAclInfo, pConfigInfo, configInfoSize, IntPtr.Zero)
                    .ThrowWin32ExceptionOnError(ErrorCodes.NoError);
            }
            finally
            {
                if (pConfigInfo != IntPtr.Zero) Marshal.FreeCoTaskMem(pConfigInfo);
                HttpTerminate();
            }
        }

        /// <summary>
        /// Starts the native HTTP API with version 1 and flags value 2. Each public method calls it
        /// first and throws if the returned status is nonzero.
        /// </summary>
        static uint HttpInitialize()
        {
            return HttpApi.HttpInitialize(HTTPAPI_VERSION.VERSION1, 2u, IntPtr.Zero);
        }
        /// <summary>
        /// Uses the same flags value as HttpInitialize so the two calls pair up.
        /// </summary>
        static uint HttpTerminate()
        {
            return HttpApi.HttpTerminate(2u, IntPtr.Zero);
        }
    }
}
