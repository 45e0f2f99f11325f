/*
 * Stores one SMTP password in two places: a generic Windows Credential Manager entry reached by
 * P/Invoke into advapi32, and a DPAPI-encrypted file in the app folder. Saving writes the
 * Credential Manager first and then the file. Reading prefers Credential Manager and falls back to
 * the file when the entry is missing or empty. Deleting clears both. Native buffers are allocated
 * and freed within each call, so no state is kept between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;

namespace FolderWatchtower;

public static class CredentialStore
{
    /// <summary>
    /// This target name is the key used to write, read and delete the entry. Changing it would
    /// leave existing saved passwords unreachable.
    /// </summary>
    private const string CredentialTarget = "FolderWatchtower_SMTP";
    private const uint CRED_TYPE_GENERIC = 1;
    private const uint CRED_PERSIST_LOCAL_MACHINE = 2;

    /// <summary>
    /// Sequential layout with Unicode strings must mirror the native CREDENTIAL structure field for
    /// field. Reordering or removing a field would corrupt the marshalled data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct CREDENTIAL
    {
        public uint Flags;
        public uint Type;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "P/Invoke struct layout must match the native CREDENTIAL structure.")]
        public string TargetName;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "P/Invoke struct layout must match the native CREDENTIAL structure.")]
        public string Comment;
        /// <summary>
        /// LastWritten is a 64-bit field so that it matches the size of the native FILETIME.
        /// </summary>
        public long LastWritten;
        public uint CredentialBlobSize;
        public IntPtr CredentialBlob;
        public uint Persist;
        public uint AttributeCount;
        public IntPtr Attributes;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "P/Invoke struct layout must match the native CREDENTIAL structure.")]
        public string TargetAlias;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "P/Invoke struct layout must match the native CREDENTIAL structure.")]
        public string UserName;
    }

    [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool CredWriteW(ref CREDENTIAL credential, uint flags);

    [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool CredReadW(string target, uint type, uint flags, out IntPtr credential);

    [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool CredDeleteW(string target, uint type, uint flags);

    /// <summary>
    /// Frees the buffer that CredReadW allocates. It must be called on every successful read.
    /// </summary>
    [DllImport("advapi32.dll", SetLastError = true)]
    private static extern void CredFree(IntPtr buffer);

    /// <summary>Saves password to both Windows Credential Manager and fallback file.</summary>
    public static void SavePassword(string userName, string password)
    {
        // If the Credential Manager write throws, the exception reaches the caller and the file
        // copy is not written.
        SaveToCredentialManager(userName, password);
        SaveToFile(password);
    }

    /// <summary>Reads password from Windows Credential Manager, falling back to file.</summary>
    public static string? ReadPassword()
    {
        // An empty string from Credential Manager is treated like a missing entry, so the file is
        // tried next.
        var pw = ReadFromCredentialManager();
        if (!string.IsNullOrEmpty(pw)) return pw;
        return ReadFromFile();
    }

    public static void DeletePassword()
    {
        // The result is ignored, so deleting when no entry exists does not fail.
        CredDeleteW(CredentialTarget, CRED_TYPE_GENERIC, 0);
        try
        {
            if (System.IO.File.Exists(AppPaths.SmtpPasswordFile))
                System.IO.File.Delete(AppPaths.SmtpPasswordFile);
        }
        catch { }
    }

    private static void SaveToCredentialManager(string userName, string password)
    {
        // The password is encoded as UTF-16 without a terminator. ReadFromCredentialManager relies
        // on this when it divides the byte count by 2.
        var passwordBytes = Encoding.Unicode.GetBytes(password);
        var credential = new CREDENTIAL
        {
            Type = CRED_TYPE_GENERIC,
            TargetName = CredentialTarget,
            UserName = userName,
            CredentialBlobSize = (uint)passwordBytes.Length,
            CredentialBlob = Marshal.AllocHGlobal(passwordBytes.Length),
            Persist = CRED_PERSIST_LOCAL_MACHINE,
            Comment = "Folder Watchtower SMTP credentials"
        };

        try
        {
            // The bytes are copied into unmanaged memory because the struct passes the blob as a
            // raw pointer.
            Marshal.Copy(passwordBytes, 0, credential.CredentialBlob, passwordBytes.Length);
            if (!CredWriteW(ref credential, 0))
            {
                var error = Marshal.GetLastWin32Error();
                // The Win32 error code is read right after the failed call, because SetLastError =
                // true keeps it for Marshal.GetLastWin32Error.
                throw new InvalidOperationException($"CredWrite failed with error code {error}");
            }
        }
        finally
        {
            // The unmanaged blob is freed whether or not the write succeeded, because CredWriteW
            // has copied it by the time it returns.
            Marshal.FreeHGlobal(credential.CredentialBlob);
        }
    }

    private static string? ReadFromCredentialManager()
    {
        try
        {
            if (!CredReadW(CredentialTarget, CRED_TYPE_GENERIC, 0, out var credPtr))
                return null;

            try
            {
                var credential = Marshal.PtrToStructure<CREDENTIAL>(credPtr);
                // A zero-length blob or a null pointer is reported as no password rather than as
                // an empty string.
                if (credential.CredentialBlobSize == 0 || credential.CredentialBlob == IntPtr.Zero)
                    return null;

                // Converts a byte count to a UTF-16 character count. For example, "abc" is stored
                // as 6 bytes and read back as 6 / 2 = 3 characters.
                return Marshal.PtrToStringUni(credential.CredentialBlob, (int)credential.CredentialBlobSize / 2);
            }
            finally
            {
                // Runs on every path after a successful CredReadW, including the early return for
                // an empty blob.
                CredFree(credPtr);
            }
        }
        catch
        {
            // Any marshalling failure is reported the same way as a missing entry.
            return null;
        }
    }

    private static void SaveToFile(string password)
    {
        try
        {
            // Machine scope lets any account on this machine decrypt it, so the file itself is
            // readable only by this user, SYSTEM and administrators, although Users may modify the
            // shared data folder; the file cannot be read on another machine.
            var encrypted = System.Security.Cryptography.ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null,
                System.Security.Cryptography.DataProtectionScope.LocalMachine);
            System.IO.File.WriteAllBytes(AppPaths.SmtpPasswordFile, encrypted);
            var security = new FileSecurity();
            // Turns off inherited rules and drops the inherited entries, so only the three rules
            // added below apply to the file.
            security.SetAccessRuleProtection(true, false);
            foreach (var sid in new[] { WindowsIdentity.GetCurrent().User,
                new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null),
                new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null) })
                security.AddAccessRule(new FileSystemAccessRule(sid, FileSystemRights.FullControl, AccessControlType.Allow));
            System.IO.File.SetAccessControl(AppPaths.SmtpPasswordFile, security);
        }
        catch (Exception ex)
        {
            // Failures are logged and not rethrown, so SavePassword can return normally even when
            // only the Credential Manager copy was stored.
            AppLogger.LogError("CredentialStore.SaveToFile", ex);
        }
    }

    private static string? ReadFromFile()
    {
        try
        {
            if (!System.IO.File.Exists(AppPaths.SmtpPasswordFile))
                return null;
            var encrypted = System.IO.File.ReadAllBytes(AppPaths.SmtpPasswordFile);
            var decrypted = System.Security.Cryptography.ProtectedData.Unprotect(encrypted, null,
                System.Security.Cryptography.DataProtectionScope.LocalMachine);
            // Decoding uses UTF-8 with the LocalMachine scope, the same encoding and scope that
            // SaveToFile used.
            return Encoding.UTF8.GetString(decrypted);
        }
        catch (Exception ex)
        {
            AppLogger.LogError("CredentialStore.ReadFromFile", ex);
            return null;
        }
    }
}
