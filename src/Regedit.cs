/*
 * Reads and writes values under one subkey of the current user's registry hive. The constructor
 * makes sure the subkey exists. After that, callers can either Open a held key and Close it later,
 * or call SetValue and GetValue with no key open, in which case each call opens and closes the key
 * itself. m_State records which mode is active and decides which key handle each accessor uses.
 */
using System;
using Microsoft.Win32;

namespace LanleLia
{
    public class Regedit
    {
        private string m_RegPath;
        private RegistryKey m_RegistryKey;
        /// <summary>
        /// Null means no key is held; Editing means the key was opened by Open(true), and Reading
        /// means it was opened by Open(false).
        /// </summary>
        private enum State { Null = 0, Editing = 1, Reading = 2 };
        private State m_State;

        public Regedit(string regPath)
        {
            m_RegPath = regPath;
            // CreateSubKey opens the key if it already exists, so this step works on every run.
            // The key is closed at once and reopened for each operation.
            m_RegistryKey = Registry.CurrentUser.CreateSubKey(m_RegPath);
            m_RegistryKey.Close();
            m_State = State.Null;
        }

        public void Open(Boolean writable)
        {
            // The key is opened writable in both modes; the writable argument only chooses the
            // state, which steers SetValue.
            m_RegistryKey = Registry.CurrentUser.OpenSubKey(m_RegPath, true);
            if (writable)
                m_State = State.Editing;
            else
                m_State = State.Reading;
        }

        public void Close()
        {
            m_RegistryKey.Close();
            m_State = State.Null;
        }

        public void SetValue(string name, int value)
        {
            // With a held writable key, the value is written directly. Otherwise a temporary
            // writable key is used. In Reading mode the held key is closed first and reopened
            // read-only afterwards, so the mode survives the write.
            if (m_State == State.Editing)
            {
                m_RegistryKey.SetValue(name, value, RegistryValueKind.DWord);
            }
            else
            {
                if (m_State == State.Reading)
                    m_RegistryKey.Close();
                m_RegistryKey = Registry.CurrentUser.OpenSubKey(m_RegPath, true);
                m_RegistryKey.SetValue(name, value, RegistryValueKind.DWord);
                m_RegistryKey.Close();
                if(m_State == State.Reading)
                    m_RegistryKey = Registry.CurrentUser.OpenSubKey(m_RegPath, false);
            }
        }

        public void SetValue(string name, Int64 value)
        {
            if (m_State == State.Editing)
            {
                m_RegistryKey.SetValue(name, value, RegistryValueKind.QWord);
            }
            else
            {
                if (m_State == State.Reading)
                    m_RegistryKey.Close();
                m_RegistryKey = Registry.CurrentUser.OpenSubKey(m_RegPath, true);
                m_RegistryKey.SetValue(name, value, RegistryValueKind.QWord);
                m_RegistryKey.Close();
                if (m_State == State.Reading)
                    m_RegistryKey = Registry.CurrentUser.OpenSubKey(m_RegPath, false);
            }
        }

        public void SetValue(string name, string value)
        {
            if (m_State == State.Editing)
            {
                m_RegistryKey.SetValue(name, value, RegistryValueKind.String);
            }
            else
            {
                if (m_State == State.Reading)
                    m_RegistryKey.Close();
                m_RegistryKey = Registry.CurrentUser.OpenSubKey(m_RegPath, true);
                m_RegistryKey.SetValue(name, value, RegistryValueKind.String);
                m_RegistryKey.Close();
                if (m_State == State.Reading)
                    m_RegistryKey = Registry.CurrentUser.OpenSubKey(m_RegPath, false);
            }
        }

        public void SetValue(string name, bool value)
        {
            if (m_State == State.Editing)
            {
                // Booleans are stored as DWORD 1 or 0, the form the bool GetValue reads back.
                m_RegistryKey.SetValue(name, value ? 1 : 0, RegistryValueKind.DWord);
            }
            else
            {
                if (m_State == State.Reading)
                    m_RegistryKey.Close();
                m_RegistryKey = Registry.CurrentUser.OpenSubKey(m_RegPath, true);
                m_RegistryKey.SetValue(name, value ? 1 : 0, RegistryValueKind.DWord);
                m_RegistryKey.Close();
                if (m_State == State.Reading)
                    m_RegistryKey = Registry.CurrentUser.OpenSubKey(m_RegPath, false);
            }
        }

        public int GetValue(string name, int defaultValue)
        {
            // With no key held, a read-only key is opened for this one read and then closed again.
            if (m_State == State.Null)
            {
                m_RegistryKey = Registry.CurrentUser.OpenSubKey(m_RegPath, false);
                // The stored value must be a DWORD, because the unboxing cast throws
                // InvalidCastException for a string or QWORD value.
                int res = (int)m_RegistryKey.GetValue(name, defaultValue);
                m_RegistryKey.Close();
                return res;
            }
            return (int)m_RegistryKey.GetValue(name, defaultValue);
        }

        public Int64 GetValue(string name, Int64 defaultValue)
        {
            if (m_State == State.Null)
            {
                m_RegistryKey = Registry.CurrentUser.OpenSubKey(m_RegPath, false);
                // This needs a QWORD value, since a DWORD comes back as a boxed int, which cannot
                // be unboxed to Int64.
                Int64 res = (Int64)m_RegistryKey.GetValue(name, defaultValue);
                m_RegistryKey.Close();
                return res;
            }
            return (Int64)m_RegistryKey.GetValue(name, defaultValue);
        }

        public string GetValue(string name, string defaultValue)
        {
            if (m_State == State.Null)
            {
                m_RegistryKey = Registry.CurrentUser.OpenSubKey(m_RegPath, false);
                string res = (string)m_RegistryKey.GetValue(name, defaultValue);
                m_RegistryKey.Close();
                return res;
            }
            return (string)m_RegistryKey.GetValue(name, defaultValue);
        }

        public bool GetValue(string name, bool defaultValue)
        {
            if (m_State == State.Null)
            {
                m_RegistryKey = Registry.CurrentUser.OpenSubKey(m_RegPath, false);
                // Any non-zero DWORD reads as true. Example: a stored 2 gives true, and a missing
                // value with default false gives 0, which reads as false.
                bool res = ((int)m_RegistryKey.GetValue(name, defaultValue ? 1 : 0) != 0);
                m_RegistryKey.Close();
                return res;
            }
            return ((int)m_RegistryKey.GetValue(name, defaultValue ? 1 : 0) != 0);
        }
    }
}
