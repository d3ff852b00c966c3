using System;

namespace Evrafen.Registry
{
    /// <summary>
    /// Saves the expected system state in the registry.
    /// </summary>
    /// <remarks>
    /// This class is a binary compatible with EVRAFENInspector. Integer values are stored as QWORD (64 bit integers).
    /// </remarks>
    static class Save
    {
        /// <summary>
        /// Registry entry.
        /// </summary>
        private static Microsoft.Win32.RegistryKey rk;

        /// <summary>
        /// Open the registry key.
        /// </summary>
        /// <returns></returns>
        public static short Open()
        {
            // The key sits under HKEY_CURRENT_USER and is opened for writing, so each Windows user
            // has a separate saved state.
            rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ProductName, true);
            if (rk == null)
            {
                // CreateSubKey also opens the key if it already exists. The null check stays as
                // the only failure path.
                rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(ProductName);
                if (rk == null)
                    return -1;
            }
            return 0;
        }

        /// <summary>
        /// Close the registry.
        /// </summary>
        public static void Close()
        {
            // rk is one static field. Each Write pairs Open with Close, so calls must not overlap,
            // or one call closes the key the other is using.
            rk.Close();
        }

        /// <summary>
        /// Write value name short.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short Value(string name, short value)
        {
            // Without an explicit kind, SetValue stores only Int32 as DWORD. A short, ushort or
            // uint is written as a string value (REG_SZ) of its digits.
            rk.SetValue(name, value);
            return 0;

        }

        /// <summary>
        /// Write value name ushort.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short Value(string name, ushort value)
        {
            rk.SetValue(name, value);
            return 0;
        }

        /// <summary>
        /// Write value named int.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short Value(string name, int value)
        {
            // Only int is written as QWORD, the 64-bit form the class remarks describe. When read
            // back, it comes out as a long.
            rk.SetValue(name, value, Microsoft.Win32.RegistryValueKind.QWord);
            return 0;
        }

        /// <summary>
        /// Write value name uint.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short Value(string name, uint value)
        {
            rk.SetValue(name, value);
            return 0;
        }
        /// <summary>
        /// Write value name string.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short Value(string name, string value)
        {
            rk.SetValue(name, value);
            return 0;
        }

        /// <summary>
        /// Write short value.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short Write(string name, short value)
        {
            // Returns -1 without writing when the key cannot be opened or created. Otherwise it
            // returns 0, and the key is closed again before returning.
            if (Open() == 0)
            {
                Save.Value(name, value);
                Close();
                return 0;
            }
            else
                return -1;
        }

        /// <summary>
        /// Write value ushort.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short Write(string name, ushort value)
        {
            if (Open() == 0)
            {
                Save.Value(name, value);
                Close();
                return 0;
            }
            else
                return -1;
        }

        /// <summary>
        /// Write value uint.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short Write(string name, uint value)
        {
            if (Open() == 0)
            {
                Save.Value(name, value);
                Close();
                return 0;
            }
            else
                return -1;
        }

        /// <summary>
        /// Write value int.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short Write(string name, int value)
        {
            if (Open() == 0)
            {
                Save.Value(name, value);
                Close();
                return 0;
            }
            else
                return -1;
        }

        /// <summary>
        /// Write value string.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short Write(string name, string value)
        {
            if (Open() == 0)
            {
                Save.Value(name, value);
                Close();
                return 0;
            }
            else
                return -1;
        }

        /// <summary>
        /// The vendor name of the product.
        /// </summary>
        private static string ProductName = "EVRAFEN WatchHound";
    }

    /// <summary>
    /// Restores the saved expected system state from the registry.
    /// </summary>
    /// <remarks>
    /// This class is a binary compatible with EVRAFENInspector. Stored values are converted to the requested type on read.
    /// </remarks>
    static class Restore
    {
        /// <summary>
        /// Registry entry.
        /// </summary>
        private static Microsoft.Win32.RegistryKey rk;

        /// <summary>
        /// Open the registry key.
        /// </summary>
        /// <returns></returns>
        public static short Open()
        {
            // Opened read-only, and never created here. If nothing was saved yet, Open fails and
            // each Read returns the caller's default.
            rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ProductName, false);
            if (rk == null)
                return -1;
            return 0;
        }

        /// <summary>
        /// Close the registry.
        /// </summary>
        public static void Close()
        {
            rk.Close();
        }

        /// <summary>
        /// Value name data.
        /// </summary>
        private static object s;

        /// <summary>
        /// Read value name short.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static short Value(string name, short def)
        {
            // The default is returned only when the name is missing. A stored string, such as one
            // written by Save for short, is parsed by Convert. A value outside the short range
            // throws OverflowException.
            s = rk.GetValue(name, def);
            return Convert.ToInt16(s);
        }

        /// <summary>
        /// Read value name ushort.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static ushort Value(string name, ushort def)
        {
            s = rk.GetValue(name, def);
            return Convert.ToUInt16(s);
        }

        /// <summary>
        /// Read value name int.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int Value(string name, int def)
        {
            // A QWORD value comes back as a long, and Convert.ToInt32 throws if it does not fit in
            // 32 bits. A DWORD or a numeric string is also accepted.
            s = rk.GetValue(name, def);
            return Convert.ToInt32(s);
        }

        /// <summary>
        /// Read value name uint.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static uint Value(string name, uint def)
        {
            // Save stores a uint as a string, and Convert.ToUInt32 parses it back. A negative or
            // oversized stored number throws.
            s = rk.GetValue(name, def);
            return Convert.ToUInt32(s);
        }
        /// <summary>
        /// Read value named string.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string Value(string name, string value)
        {
            // The cast needs the stored value to be a string value or missing. Any other registry
            // kind makes the cast throw.
            return (string)rk.GetValue(name, value);
        }

        /// <summary>
        /// Read short value.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short Read(string name, short value)
        {
            // The default is kept when the key is missing. The key is closed again only after the
            // value has been read.
            short tmp = value;
            if (Open() == 0)
            {
                tmp = Value(name, value);
                Close();
            }
            return tmp;
        }

        /// <summary>
        /// Read ushort value.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static ushort Read(string name, ushort value)
        {
            ushort tmp = value;
            if (Open() == 0)
            {
                tmp = Value(name, value);
                Close();
            }
            return tmp;
        }

        /// <summary>
        /// Read uint value.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static uint Read(string name, uint value)
        {
            uint tmp = value;
            if(Open() == 0)
            {
                tmp = Value(name, value);
                Close();
            }
            return tmp;
        }

        /// <summary>
        /// Read int value.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int Read(string name, int value)
        {
            int tmp = value;
            if (Open() == 0)
            {
                tmp = Value(name, value);
                Close();
            }
            return tmp;
        }

        /// <summary>
        /// Read string value.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Read(string name, string value)
        {
            string tmp = value;
            if (Open() == 0)
            {
                tmp = Value(name, value);
                Close();
            }
            return tmp;
        }

        /// <summary>
        /// The vendor name of the product.
        /// </summary>
        private static string ProductName = "EVRAFEN WatchHound";
    }
}
