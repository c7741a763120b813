namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// A simple interface defining the acceptable input types as specified by the Feature Import Model.
    /// </summary>
    public interface IFITVisitor
    {
        /// <summary>
        /// Response to a call by the accept method of the Vehicle class
        /// </summary>
        /// <param name="vehicle">
        ///     An instance of type vehicle.
        /// </param>
        void Visit(Vehicle vehicle);

        /// <summary>
        /// Response to a call by the accept method of the ECU class
        /// </summary>
        /// <param name="ecu">
        ///     An instance of type ECU
        /// </param>
        void Visit(ECU ecu);

        /// <summary>
        /// Response to a call by the accept method of the CodingFile class
        /// </summary>
        /// <param name="codingFile">
        ///     An instance of type CodingFile
        /// </param>
        void Visit(CodingFile codingFile);

        /// <summary>
        /// Response to a call by the accept method of the CodingVIN class
        /// </summary>
        /// <param name="codingVIN">
        ///     An instance of type CodingVIN
        /// </param>
        void Visit(CodingVIN codingVIN);
        
        /// <summary>
        /// Unlike the other overloads, this one takes raw values instead of a model object: the ECU
        /// and tester addresses as byte arrays, plus the protocol and physical link names. The
        /// length and byte order of the address arrays are not fixed by this signature, so callers
        /// and implementers must agree on them.
        /// </summary>
        void Visit(byte[] ecuAddress, byte[] testerAddress, string protocol, string physicalLink);

        /// <summary>
        /// Response to a call by the accept method of the CodingFeatureKey class
        /// </summary>
        /// <param name="codingFeatureKey">
        ///     An instance of type CodingFeatureKey
        /// </param>
        void Visit(CodingFeatureKey codingFeatureKey);
    }
}
