namespace MWStub
{
    /// <summary>
    /// Stand-in for the VCI's seed-key library (Seed2Key.dll) as the pages call it for the body
    /// and engine units they unlock themselves: each key type or mode is a private key and a
    /// rotation of GalberaMW.SeedKey's rule; the key is as long as the seed.
    /// </summary>
    public class SA
    {
        public static readonly SA instance = new SA();

        public enum KeyType
        {
            Default,
            Win2k32,
            /// <summary>The seed XOR 0123456789ABCDEF (its low 32 bits).</summary>
            GM6__0123456789ABCDEF__xor,
        }

        public bool Seed2Key(KeyType type, string seed, out string key)
        {
            uint privKey = type == KeyType.GM6__0123456789ABCDEF__xor ? 0x89ABCDEFu : 0u;
            key = GalberaMW.SeedKey(seed, privKey, seed.Length / 2, type == KeyType.Win2k32 ? 1 : 0);
            return true;
        }
    }

    /// <summary>The seed-key modes of the MG units' own algorithms (see SA).</summary>
    public static class SeedKey
    {
        public enum Mode
        {
            Win2k32 = 1,
            PRODUCT,
            Read,
            Both,
            PowerTrain,
        }

        public static class MG3SW
        {
            public static string SeedToKey(Mode mode, string seed)
            {
                return GalberaMW.SeedKey(seed, 0u, seed.Length / 2, (int)mode);
            }
        }

        public static class MG709
        {
            public static string SeedToKey(Mode mode, string seed)
            {
                return GalberaMW.SeedKey(seed, 0u, seed.Length / 2, (int)mode);
            }
        }
    }
}
