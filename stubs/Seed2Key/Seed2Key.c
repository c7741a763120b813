/* Stand-in for the vendor's native Seed2Key.dll (security access seed-to-key algorithm), which
 * cannot be had here. It exports the entry point the kernel binds, with the same arguments, and
 * computes a key from the seed: the seed bytes (most significant first) XOR the vendor code,
 * rotated left by the algorithm number. Built as libSeed2Key.so by Seed2Key.targets. */
#include <stdint.h>

int ComputeKeyFromSeed(uint32_t vendorCode, const uint8_t *seed, uint16_t seedLength,
                       uint32_t *key, uint16_t *maxKeyLength, uint16_t algorithm)
{
    uint32_t value = 0;
    unsigned shift = algorithm % 32;
    uint16_t i;
    if (seed == 0 || key == 0 || maxKeyLength == 0 || seedLength == 0 || seedLength > 4)
        return 0;
    for (i = 0; i < seedLength; i++)
        value = (value << 8) | seed[i];
    value ^= vendorCode;
    *key = shift == 0 ? value : (value << shift) | (value >> (32 - shift));
    *maxKeyLength = 4;
    return 1;
}
