/*
 * Reuses AP11's EMS-name dispatch unchanged, so AP12 routes identically.
 */
using Immo;

namespace Immo.Vehicle
{
    class AP12 : AP11
    {
    }
}
