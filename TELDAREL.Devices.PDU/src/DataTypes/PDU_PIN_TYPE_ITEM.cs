namespace  TELDAREL.Devices.PDU.DataTypes
{
  /// <summary>
  /// A plain holder for one pin's name, module pin number and id.
  /// </summary>
  public class PDU_PIN_TYPE_ITEM
  {
    // The short name of the pin
    public string pinShortName;
    // The connector pin number on the external module
    public uint pinOnModule;
    // The unique pin id assigned by the PDU API E/E diagnostic layer
    public uint pinId;

    public PDU_PIN_TYPE_ITEM()
    {
    }
  }
}
