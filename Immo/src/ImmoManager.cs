/*
 * Loads the vehicle-specific IImmo named in Initialize and forwards each sync call to it, and
 * GALBERAImmoSync picks the routine from conf.ImmoValue. The forwarding methods use m_Immo without
 * a null test, so they throw until Initialize has succeeded.
 */
using GALBERA;
using System;

namespace Immo
{
    public class ImmoManager : IImmo
    {
        IImmo m_Immo;

        public int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            return m_Immo.SyncRoutineBNEN(immoConf, ref result);
        }

        public int SyncRoutineBNEO(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            return m_Immo.SyncRoutineBNEO(immoConf, ref result);
        }

        public int SyncRoutineBOEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            return m_Immo.SyncRoutineBOEN(immoConf, ref result);
        }

        public bool Initialize(string vehicle)
        {
            bool result = true;
            try
            {
                // throwOnError is false, so an unknown or wrongly cased name gives null.
                // CreateInstance then throws, and the catch turns that into false.
                Type type = Type.GetType("Immo.Vehicle." + vehicle, false, false);
                m_Immo = Activator.CreateInstance(type) as IImmo;
                m_Immo.Initialize(vehicle);
            }
            catch (Exception)
            {
                result = false;
            }
            

            return result;
        }

        public GALBERAResult GALBERAImmoSync(GALBERAImmoSyncConf conf)
        {
            GALBERAResult result = new GALBERAResult();

            // Any other ImmoValue returns the new result untouched. The routines' int return is
            // not used, because result holds the same code.
            switch (conf.ImmoValue)
            {
                case ImmoType.BOEN:
                    SyncRoutineBOEN(conf, ref result);
                    break;
                case ImmoType.BNEO:
                    SyncRoutineBNEO(conf, ref result);
                    break;
                case ImmoType.BNEN:
                    SyncRoutineBNEN(conf, ref result);
                    break;
            }

            return result;
        }
    }
}
