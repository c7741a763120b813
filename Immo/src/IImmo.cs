using sidekick_sdk.base_interface;

namespace Immo
{
    /// <summary>
    /// Each sync method returns the same code it leaves in result.galberaResult, with zero meaning
    /// success. The flows differ by which module is new.
    /// </summary>
    internal interface IImmo
    {
        /// <summary>
        /// BNEN 执行ECM/BCM单边匹配操作
        /// </summary>
        int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result);

        /// <summary>
        /// BNEO 执行ECM/BCM单边匹配操作
        /// </summary>
        int SyncRoutineBNEO(GALBERAImmoSyncConf immoConf, ref GALBERAResult result);

        /// <summary>
        /// BOEN 执行ECM/BCM单边匹配操作
        /// </summary>
        int SyncRoutineBOEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result);

        /// <summary>
        /// Presumably called with a vehicle identifier before any sync routine is run.
        /// </summary>
        bool Initialize(string vehicle);
    }
}
