/*
 * Empty abstract base from which checksum algorithms such as XORChecksum derive.
 */
namespace Brinetra.GALBERA.SMCS {
  public abstract class ChecksumStrategy {
  }
}
