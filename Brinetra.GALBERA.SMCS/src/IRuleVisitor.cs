namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// A simple interface that defines a visit method for different rule objects, each rule has a specific response defined.
    /// </summary>
    public interface IRuleVisitor
    {
        /// <summary>
        /// Response to a call by the accept method of a NOT rule
        /// </summary>
        /// <param name="rule">
        ///     An instance of type NOTRule.
        /// </param>
        void Visit(NOTRule rule);

        /// <summary>
        /// Response to a call by the accept method of a AND rule
        /// </summary>
        /// <param name="rule">
        ///     An instance of type ANDRule.
        /// </param>
        void Visit(ANDRule rule);

        /// <summary>
        /// Response to a call by the accept method of a OR rule
        /// </summary>
        /// <param name="rule">
        ///     An instance of type ORRule.
        /// </param>
        void Visit(ORRule rule);

        /// <summary>
        /// Response to a call by the accept method of a FEATURE rule
        /// </summary>
        /// <param name="rule">
        ///     An instance of type FeatureRule.
        /// </param>
        void Visit(FeatureRule rule);
        
        /// <summary>
        /// Response to a call by the accept method of a BOOL rule
        /// </summary>
        /// <param name="rule">
        ///     An instance of type BOOLRule.
        /// </param>
        void Visit(BOOLRule rule);
        
        /// <summary>
        /// Response to a call by the accept method of a NULL rule
        /// </summary>
        /// <param name="rule">
        ///     An instance of type NULLRule.
        /// </param>
        void Visit(NULLRule rule);
    }
}
