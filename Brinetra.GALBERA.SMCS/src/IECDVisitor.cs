namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// A simple interface that defines a visit method for the different types of data items that are contained in a dataset.
    /// </summary>
    public interface IECDVisitor
    {
        /// <summary>
        /// Response to a call by the accept method of a DataBlock - typically contains no data if it is used to store the
        /// sub-structure of the ECD.
        /// </summary>
        /// <param name="dataBlock">
        ///     An instance of type DataBlock
        /// </param>
        void Visit(DataBlock dataBlock);

        /// <summary>
        /// Response to a call by the accept method of a CompositeField.
        /// </summary>
        /// <param name="compositeField">
        ///     An instance of type CompositeField
        /// </param>

        void Visit(CompositeField compositeField);

        /// <summary>
        /// Response to a call by the accept method of a DataField.
        /// </summary>
        /// <param name="dataField">
        ///     An instance of type DataField
        /// </param>
        void Visit(DataField dataField);

        /// <summary>
        /// Response to a call by the accept method of an Option.
        /// </summary>
        /// <param name="option">
        ///     An instance of type Option
        /// </param>
        void Visit(Option option);
    }
}
