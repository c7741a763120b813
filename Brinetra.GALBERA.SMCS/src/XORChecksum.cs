/*
 * Checksum strategy with no members beyond its empty base.
 */
namespace Brinetra.GALBERA.SMCS {
	public class XORChecksum : ChecksumStrategy {
	}
}
