using System;
using System.Runtime.InteropServices;
using TELDAREL.Support.Interop;

namespace TELDAREL.Kernel.Security
{
    /// <summary>
    /// The security access seed-to-key library: computes the key that unlocks a control module
    /// from the seed it sent.
    /// </summary>
    public class SeedToKeyLibrary : ExternalLibrary
    {
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        private delegate bool ComputeKeyFromSeedDelegate(uint vendorCode, IntPtr seed, ushort seedLength, out uint key, out ushort maxKeyLength, ushort algorithm);

        private ComputeKeyFromSeedDelegate _computeKeyFromSeed;

        public SeedToKeyLibrary(string libraryPath)
            : base(libraryPath)
        {
        }

        public override string LibraryDescription
        {
            get { return "Seed to key library"; }
        }

        protected override void BindLibrary()
        {
            _computeKeyFromSeed = (ComputeKeyFromSeedDelegate)GetDelegateForFunction(typeof(ComputeKeyFromSeedDelegate), "ComputeKeyFromSeed");
        }

        public bool ComputeKeyFromSeed(uint vendorCode, IntPtr seed, ushort seedLength, out uint key, out ushort maxKeyLength, ushort algorithm)
        {
            return _computeKeyFromSeed(vendorCode, seed, seedLength, out key, out maxKeyLength, algorithm);
        }
    }

    /// <summary>
    /// Key generation through the seed-to-key library with no vendor code, for the security
    /// levels that select it; the key comes back low byte first.
    /// </summary>
    public class NativeSeedToKey
    {
        private const string LibraryName = "Seed2Key.dll";

        public byte[] GetKey(byte[] seed, byte algorithm, out uint key)
        {
            ushort keyLength;
            IntPtr seedPointer = Marshal.AllocHGlobal(seed.Length);
            try
            {
                Marshal.Copy(seed, 0, seedPointer, seed.Length);
                if (!new SeedToKeyLibrary(LibraryName).ComputeKeyFromSeed(0, seedPointer, (ushort)seed.Length, out key, out keyLength, algorithm))
                    throw new InvalidOperationException("The seed-to-key library rejected the seed");
            }
            finally
            {
                Marshal.FreeHGlobal(seedPointer);
            }
            byte[] keyBytes = new byte[seed.Length];
            for (int i = 0; i < keyBytes.Length && i < 4; i++)
                keyBytes[i] = (byte)(key >> (8 * i));
            return keyBytes;
        }
    }
}
