/*
 * Declares the ADSI IADsLargeInteger COM interface by its GUID, so a large-integer value returned
 * as a COM object can be cast to it and its HighPart and LowPart read.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace RenreLin.ADService
{
    [ComImport]
    [Guid("9068270b-0939-11d1-8be1-00c04fd8d503")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    interface IAdsLargeInteger
    {
        long HighPart
        {
            [SuppressUnmanagedCodeSecurity]
            get;
            [SuppressUnmanagedCodeSecurity]
            set;
        }

        long LowPart
        {
            [SuppressUnmanagedCodeSecurity]
            get;
            [SuppressUnmanagedCodeSecurity]
            set;
        }
    }
}
