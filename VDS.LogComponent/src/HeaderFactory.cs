/*
 * Creates log headers; each call returns a new XMLHeader as a Header.
 */
using VDS.LogComponent.LogStorage;

namespace VDS.LogComponent{
public class HeaderFactory
{
    public static Header CreateHeader()
    {
        return new XMLHeader();
    }
}
}
