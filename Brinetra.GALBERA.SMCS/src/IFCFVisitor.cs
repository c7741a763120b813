namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// A simple interface that defines a visit method for the types of near objects that make up a feature map.
    /// </summary>
    public interface IFCFVisitor
    {
        /// <summary>
        /// Response to a call by the accept method of a FeatureKeyType.
        /// </summary>
        /// <param name="type">
        ///     An instance of type FeatureKeyType
        /// </param>
        void Visit(FeatureKeyType type);

        /// <summary>
        /// Response to a call by the accept method of a FeatureGroup.
        /// </summary>
        /// <param name="group">
        ///     An instance of type FeatureGroup
        /// </param>
        void Visit(FeatureGroup group);

        /// <summary>
        /// Response to a call by the accept method of a Feature.
        /// </summary>
        /// <param name="feature">
        ///     An instance of type Feature.
        /// </param>
        void Visit(Feature feature);
    }
}
