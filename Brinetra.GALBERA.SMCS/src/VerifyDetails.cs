/*
 * Lists the ECUs in a dataset that need verifying. It loads the dataset through CodingManager,
 * then, for each ECU in the vehicle model, records whether a VIN or a feature key must be checked.
 * Only ECUs needing at least one are kept, and a failed setup returns an empty list.
 */
using System.Collections;
using C5;

namespace Brinetra.GALBERA.SMCS {
	/// <summary>
	/// Summary description for VerifyDetails.
	/// </summary>
	public class VerifyDetails {
		private CodingManager codingManager = new CodingManager();
        private Vehicle _vehicle;
        /// <summary>
        /// The same list is cleared and refilled on each call, so a list returned earlier changes
        /// with later calls.
        /// </summary>
        private ArrayList verifyItems = new ArrayList();

        public ArrayList GetVerififationItems(string datasetLocation) {
            verifyItems.Clear();
            SMCSStatus smcsLoaded = codingManager.SMCSSetup(datasetLocation);
            if (smcsLoaded != SMCSStatus.Pass) {
                return verifyItems;
            }

            _vehicle = codingManager.VehicleModel;
            _vehicle.ECUS.Apply(delegate(ECU ecu) {
                VerifyItem verifyItem = new VerifyItem();
                verifyItem.ECUAddress = ecu.ECUAddress;
                // If several VINs on one ECU are flagged, the last one's format is kept.
                ecu.CodingVINs.Apply(delegate(CodingVIN codingVIN) {
                    if (codingVIN.VerifyItem) {
                        verifyItem.VerifyVin = true;
                        verifyItem.VinFormat = codingVIN.Format;
                    }
                });
                if (ecu.CodeFeatureKey != null) {
                    verifyItem.VerifyFK = true;
                }
                if (verifyItem.VerifyFK || verifyItem.VerifyVin) {
                    verifyItems.Add(verifyItem);
                }
            }); 
            return verifyItems;
        }
    }
}
