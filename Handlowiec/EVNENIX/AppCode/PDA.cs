using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVNENIX.AppCode
{
    public static class PDA
    {
        const int POWER_STATE_ON = 0x10000;
        const int POWER_STATE_OFF = 0x20000;
        const int POWER_STATE_SUSPEND = 0x00200000;
        const int POWER_FORCE = 0x00001000;
        const int POWER_STATE_RESET = 0x00800000;

        /// <summary>
        /// Field order and sizes must match the native structure, because the native call writes
        /// into it by position.
        /// </summary>
        class SYSTEM_POWER_STATUS_EX
        {
            public Byte ACLineStatus;
            public Byte BatteryFlag;
            public Byte BatteryLifePercent;
            public Byte Reserved1;
            public UInt32 BatteryLifeTime;
            public UInt32 BatteryFullLifeTime;
            public Byte Reserved2;
            public Byte BackupBatteryFlag;
            public Byte BackupBatteryLifePercent;
            public Byte Reserved3;
            public UInt32 BackupBatteryLifeTime;
            public UInt32 BackupBatteryFullLifeTime;
        }

        static string id;
        static string old_id;
        static string path;
        static long frequency;
        static float sf;
        /// <summary>
        /// One instance is reused on every read. It is a class, so it is passed to the native call
        /// by reference and filled in place.
        /// </summary>
        static SYSTEM_POWER_STATUS_EX batteryStatus;
        static object lockObject;

        [DllImport("coredll.dll", EntryPoint = "SetSystemPowerState", SetLastError = true)]
        private static extern Int32 SetSystemPowerState(string psState, Int32 StateFlags, Int32 Options);

        [DllImport("coredll.dll", EntryPoint = "SetWindowPos", SetLastError = true)]
        private static extern bool SetWindowPos(IntPtr hWnd, Int32 hWndInsertAfter, Int32 X, Int32 Y, Int32 cx, Int32 cy, UInt32 uFlags);

        [DllImport("coredll.dll")]
        public static extern short QueryPerformanceCounter(ref long x);

        [DllImport("coredll.dll")]
        private static extern short QueryPerformanceFrequency(ref long x);

        [DllImport("coredll.dll")]
        private static extern int GetDeviceUniqueID([In, Out] byte[] appdata, int cbApplictionData, int dwDeviceIDVersion, [In, Out] byte[] deviceIDOuput, out uint pcbDeviceIDOutput);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool KernelIoControl(int dwIoControlCode, IntPtr lpInBuf, int nInBufSize, byte[] lpOutBuf, int nOutBufSize, ref int lpBytesReturned);

        [DllImport("coredll")]
        static extern uint GetSystemPowerStatusEx(SYSTEM_POWER_STATUS_EX lpSystemPowerStatus, bool fUpdate);

        [DllImport("CoreDll.dll")]
        public static extern void GlobalMemoryStatus(ref MEMORYSTATUS lpBuffer);

        [StructLayout(LayoutKind.Sequential)]
        public struct MEMORYSTATUS
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public uint dwTotalPhys;
            public uint dwAvailPhys;
            public uint dwTotalPageFile;
            public uint dwAvailPageFile;
            public uint dwTotalVirtual;
            public uint dwAvailVirtual;
        }

        [DllImport("phone.dll", SetLastError = true)]
        internal static extern int PhoneMakeCall(ref PHONEMAKECALLINFO ppmci);

        internal enum PMCF : int // : uint (C++)
        {
            PROMPTBEFORECALLING = 0x00000002,
            DEFAULT = 0x00000001,
        }

        internal struct PHONEMAKECALLINFO
        {
            public int cbSize; // [in] Specifies the size of this structure, in bytes. 
            public PMCF dwFlags; // [in] PMCF_xxx flags
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pszDestAddress; // [in] The destination address 
            [MarshalAs(UnmanagedType.LPWStr)]
            string pszAppName; // [in] The application name
            [MarshalAs(UnmanagedType.LPWStr)]
            string pszCalledParty; // [in] The expected called party name
            [MarshalAs(UnmanagedType.LPWStr)]
            string pszComment; // [in] The comment
        }

        public static void MakeCall(string number, bool prompt)
        {
            PHONEMAKECALLINFO p = new PHONEMAKECALLINFO();
            // The native call checks cbSize, so it must be set from the marshalled size of the
            // structure, including the string pointers.
            p.cbSize = Marshal.SizeOf(p);
            p.dwFlags = prompt ? PMCF.PROMPTBEFORECALLING : PMCF.DEFAULT;
            p.pszDestAddress = number;
            int hr = PhoneMakeCall(ref p);
            if (hr != 0)
                throw new Win32Exception(hr, "Nie udało się nawiązac połączenia.");
        }

        static PDA()
        {
            // Set first so that ScaleFactor stays 1.0 if Des fails before it measures the DPI.
            sf = 1.0f;
            lockObject = new object();
            // Runs once on first use of PDA. Any exception thrown in Des makes every later access
            // to the class fail with a type initialisation error.
            Des();
        }

        private static void Des()
        {
            // The program's folder with backslashes, as on the device: callers append "\name" and
            // Settings walks up by the last backslash (MONO_IOMAP=all maps them on Mono).
            path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Replace('/', '\\');
            string desc = "testtesttesttest";
            byte[] abData = new byte[desc.Length];

            for (int index = 0; index < desc.Length; ++index)
            {
                abData[index] = (Byte)desc[index];
            }

            // Size of the Application Data Buffer
            int appDataSize = abData.Length;
            // Allocate size for the Output Buffer
            byte[] buffer = new byte[20];

            uint bufferSize = 20;
            // Get back an Identifier that will be of the same size as a SHA1 hash, 20 bytes

            GetDeviceUniqueID(abData, appDataSize, 1, buffer, out bufferSize);
            StringBuilder m_HashOutput = new StringBuilder();

            // Convert the identifier to hex
            for (int index = 0; index < buffer.Length; ++index)
            {
                // Twenty bytes give 40 lowercase hex characters. A four-character suffix follows,
                // so ID is normally 44 characters long.
                m_HashOutput.Append(string.Format("{0:x2}", buffer[index]));
            }

            if (File.Exists(path + "\\idPda.txt"))
            {
                try
                {
                    m_HashOutput.Append((new StreamReader(path + "\\idPda.txt")).ReadLine());
                }
                catch (Exception)
                {
                    m_HashOutput.Append("0000");
                }
            }
            else
                m_HashOutput.Append("0000");

            // The id depends on the application data passed above; a different string gives a
            // different id on the same device.
            id = m_HashOutput.ToString();
            #region Wartość id nie do zmiany




            // Allocate initial Output Buffer
            byte[] AppDataPtr = new byte[20];

            int returnedDataSize = 0;
            // Start with the anticipated Size of the required buffer
            int outputBufferSize = 20;

            // Set the Size in the Buffer
            BitConverter.GetBytes(outputBufferSize).CopyTo(AppDataPtr, 0);

            bool done = false;
            int idOffset = 0;
            int idSize = 0;
            int DevTypeOffset = 0;
            int DevTypeSize = 0;


            // Loop through until we get back all our data that we will need to identify the device
            while (!done)
            {
                // Call KernelIoControl with the correct Identifier to request device Identifier information, 0x01010034
                if (KernelIoControl(0x01010034, IntPtr.Zero, 0, AppDataPtr, outputBufferSize,
                    ref returnedDataSize))
                {
                    // Set all the appropriate offsets and sizes based on the data structures defined in pkfuncs.h.
                    // Since we are reading this information using an unmanaged call we must be explicit about offsets and size.
                    // Read in the id at Offset 4 and the Size at Offset 8.
                    idOffset = BitConverter.ToInt32(AppDataPtr, 4);
                    // idSize holds the end offset of the id bytes, not their length: offset plus
                    // size, so it can be compared directly with the buffer length and used as the
                    // loop bound below.
                    idSize = idOffset + BitConverter.ToInt32(AppDataPtr, 8);
                    // Read in the OEM Device Type at Offset 12, the DeviceType is right after the id Offset,
                    // with Size again at Offset 16.
                    DevTypeOffset = BitConverter.ToInt32(AppDataPtr, 12);
                    // DevTypeSize is likewise an end offset, offset plus length, in the same
                    // buffer.
                    DevTypeSize = DevTypeOffset + BitConverter.ToInt32(AppDataPtr, 16);
                    // If the returned Size and Returned DevType Size are both less than the size of the request, then we are done
                    if ((idSize <= outputBufferSize) && (DevTypeSize <= outputBufferSize))
                    {
                        // We determined that the size of our buffer was large enough, we are done!
                        done = true;
                    }
                    else
                    {
                        // The correct size of the Buffer is the one returned in the second 4 byte chunk, either the id or the OEMDeviceID
                        // based on which would be larger.
                        outputBufferSize = idSize > DevTypeSize ? idSize : DevTypeSize;
                        // A fresh buffer is needed each round, and its first four bytes must carry
                        // its own size, because the call reads the available size from there.
                        AppDataPtr = new byte[outputBufferSize];
                        BitConverter.GetBytes(outputBufferSize).CopyTo(AppDataPtr, 0);
                    }
                }
                else
                {
                    // Get the Error  
                    switch (Marshal.GetLastWin32Error())
                    {
                        case 50:
                            // ERROR_NOT_SUPPORTED - Notify the user that this method is not supported on their device.
                            throw new NotSupportedException("To urzadzenie nie obsluguje metody zwracajacej ID PDA.");
                        case 122:
                            // ERROR_INSUFFICIENT_BUFFER - Re-size the local buffer based on the required data size
                            outputBufferSize = BitConverter.ToInt32(AppDataPtr, 0);
                            AppDataPtr = new byte[outputBufferSize];
                            BitConverter.GetBytes(outputBufferSize).CopyTo(AppDataPtr, 0);
                            break;
                        default:
                            // UNKNOWN ERROR - We cannot handle this case so notify the user that the call failed.
                            throw new Exception("Blad przy probie pobrania ID PDA.");
                    }
                }
            }

            // Create a display friendly StringBuilder
            StringBuilder oem = new StringBuilder();
            // The id part comes first

            for (int count = idOffset; count < idSize; ++count)
            {
                // Uppercase hex here, unlike the lowercase used for ID, so OldID and ID are not
                // formatted alike.
                oem.Append(string.Format("{0:X2}", AppDataPtr[count]));
            }

            // Add a "-" to separate the two
            oem.Append('-');

            // Left empty if the device type length is zero, in which case OldID ends with the
            // dash.
            for (int count = DevTypeOffset; count < DevTypeSize; ++count)
            {
                oem.Append(string.Format("{0:X2}", AppDataPtr[count]));
            }


            #endregion
            old_id = oem.ToString();

            // Frequency is read once here. Timing code divides QueryPerformanceCounter differences
            // by it, so a zero value is rejected at startup.
            if (QueryPerformanceFrequency(ref frequency) == 0)
                throw new Exception("Błąd przy pobieraniu częstotliwości urządzenia.");

            // A throwaway form is created only to get a Graphics object for the screen DPI; both
            // are disposed at once.
            Form form = new Form();
            Graphics graphics = form.CreateGraphics();
            // 96 DPI is the unscaled baseline, so a 192 DPI screen gives 2.0.
            sf = graphics.DpiX / 96.0f;
            graphics.Dispose();
            form.Dispose();
            form = null;

            batteryStatus = new SYSTEM_POWER_STATUS_EX();
        }

        public static string ID
        {
            get { return id; }
        }

        public static string OldID
        {
            get { return old_id; }
        }

        public static string Path
        {
            get { return path; }
        }

        public static double Memory
        {
            // Available physical memory in bytes, returned as a double.
            get { MEMORYSTATUS mem = new MEMORYSTATUS(); GlobalMemoryStatus(ref mem); return mem.dwAvailPhys; }
        }

        public static long Frequency
        {
            get { return frequency; }
        }

        public static float ScaleFactor
        {
            get { return sf; }
        }

        /// <summary>
        /// Przeskalowuje daną długość w pikselach do wyskalowanych pikseli dla bieżącego ekranu.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public static int Przeskaluj(int x)
        {
            // The result is truncated, not rounded: 15 at a factor of 1.5 gives 22.
            return (int)(x * sf);
        }

        /// <summary>
        /// Zwraca wielkość procentową zapasu baterii.
        /// W razie błędu zwraca kod (0xfd, 0xfe lub 0xff).
        /// </summary>
        public static byte BateryLifePercent
        {
            get
            {
                if (GetSystemPowerStatusEx(batteryStatus, false) != 0)
                {
                    // A flag of 255 means the status is unknown; 0xfe is returned instead of a
                    // percent.
                    if (batteryStatus.BatteryFlag == 255)
                        return 0xfe;
                    // Bit 128 means no battery. Bit 8 (charging) is shifted to 0x80 and ORed onto
                    // the percent, so charging at 45% returns 0x80 | 45 = 173. Callers must mask
                    // with 0x7F to get the percent.
                    if ((batteryStatus.BatteryFlag & 128) != 128) // Bateria działa
                        return (byte)((byte)((batteryStatus.BatteryFlag & 0x8) << 4) | batteryStatus.BatteryLifePercent);
                    else return 0xfd;
                }
                else
                    return 0xff;
            }
        }

        public static void UninstallPossible(bool possible)
        {
            // Stored as a one-byte binary value, 1 or 0.
            byte[] value = new byte[1] { possible ? (byte)1 : (byte)0 };
            // The key depends on which application variant is running.
            if (Tools.Tools.JestNavireo)
                Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\InsERT\\Sprzedazmobilna", "UninstallPossible", value);
            else Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\InsERT\\mobilnySubiekt", "UninstallPossible", value);
        }

        public static void Minimalizuj(Form okno)
        {
            // Insert-after value 1 sends the window to the bottom of the Z order. The flags keep
            // its size and position and do not activate it.
            SetWindowPos(okno.Handle, 1, 0, 0, 0, 0, (uint)(0x0001 | 0x0002 | 0x0010));
        }

        public static int ForcePower()
        {

            int retvalHR;
            // The lock makes concurrent callers request the power state one at a time.
            lock (lockObject)
            {
                // Returns the native result unchanged; no exception is thrown on failure.
                retvalHR = SetSystemPowerState(null, POWER_STATE_ON, POWER_FORCE);
            }
            return retvalHR;
        }

    }
}
